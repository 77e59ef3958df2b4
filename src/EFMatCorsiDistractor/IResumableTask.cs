/*
 * Lets a caller resume a task that was paused.
 */
namespace EFMatCorsiDistractor
{
  public interface IResumableTask
  {
    void ResumeTask();
  }
}
