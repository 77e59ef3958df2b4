/*
 * Notified with the ITask whose trial has just finished.
 */
using TaskPattern;

namespace EFMatCorsiDistractor
{
  public interface IPostTrialDelegate
  {
    void TrialDidFinish(ITask task);
  }
}
