/*
 * Feedback inputs for one trial: whether it was correct, whether it timed out, and the timing
 * settings.
 */
using NewMuri;
using NewMuri.Core;

namespace NewBack2 {
public class Back2FeedbackProperties : TaskPattern.ITaskTrialFeedbackProperties {
  public bool isCorrect;
  public bool isTimeout;
  public Back2TimingConfig timingConfig;
}
}
