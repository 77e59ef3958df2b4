/*
 * Called before and after an ITaskTrial runs, through TrialWillRun and TrialDidRun.
 */
using TaskPattern;

namespace EFMat
{
  public interface ITrialLifecycleDelegate
  {
    void TrialWillRun(ITaskTrial trial);
    void TrialDidRun(ITaskTrial trial);
  }
}
