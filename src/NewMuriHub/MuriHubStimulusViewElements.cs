/*
 * The single stimulus slot the stimulus view fills each trial.
 */
using NewMuri.Core;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuriHub
{
public class MuriHubStimulusViewElements: CoreStimulusViewElements
{
    public MuriHubStimulusItemViewElements stimA;
}
}
