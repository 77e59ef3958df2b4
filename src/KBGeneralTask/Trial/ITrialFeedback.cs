/*
 * Presents feedback from the given properties and reports back through a done callback.
 */
using System;

namespace KBGeneralTask.Trial
{
  public interface ITrialFeedback
  {
    void PresentTrialFeedback(ITrialFeedbackProperties properties, Action<ITrialFeedback> done);
  }
}
