/*
 * Lets a caller resume the task held by a task controller.
 */
namespace EFMatCorsi
{
  public interface IResumableTaskController
  {
    void ResumeTask();
  }
}
