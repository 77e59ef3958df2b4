/*
 * Images the stimulus view sets: outline colour, probe sprite, and x.
 */
using NewMuri.Core;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuriHub
{
public class MuriHubStimulusItemViewElements: CoreStimulusViewElements
{
    public Image outline;
    public Image image;
    public Image x;
}
}
