/*
 * Per-trial feedback flags that MuriHubTask fills from the trial result for the views.
 */
using TaskPattern;

namespace NewMuriHub
{
public class MuriHubFeedbackProperties: ITaskTrialFeedbackProperties
{
    public bool isCorrect;
    public bool isTimeout;
    public MuriHubTimingConfig timingConfig;
}
}
