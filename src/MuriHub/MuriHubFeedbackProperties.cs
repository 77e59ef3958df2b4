/*
 * Passes the trial's outcome and the timing config to the views that present feedback.
 */
using TaskPattern;
using UnityEngine;

namespace MuriHub
{

  public class MuriHubFeedbackProperties : ITaskTrialFeedbackProperties
  {
    public bool isCorrect;
    public bool isTimeout;
    public MuriHubTimingConfig timingConfig;
  }

}
