/*
 * Notified with the task ID when the router finishes a task.
 */
namespace EFMat
{
  public interface IEFMatRouterDelegate
  {
    void RouterTaskDone(string taskID); 
  }
}
