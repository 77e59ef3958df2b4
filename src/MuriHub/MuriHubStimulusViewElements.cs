/*
 * Holds the single stimulus slot, stimA, that the stimulus view fills each trial.
 */
using JALVOTIA.Core;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MuriHub
{
    
  public class MuriHubStimulusViewElements : CoreStimulusViewElements
  {
    public MuriHubStimulusItemViewElements stimA;
  }
}
