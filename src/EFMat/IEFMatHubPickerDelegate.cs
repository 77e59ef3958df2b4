/*
 * Notified with the ID string of the task that was selected.
 */
namespace EFMat
{
  public interface IEFMatHubPickerDelegate
  {
    void SelectedTaskID(string taskID);
  }
}
