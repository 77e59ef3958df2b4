namespace EFMat
{
  /// <summary>
  /// View-level counterpart that passes the selected island view along with its task ID.
  /// </summary>
  public interface IEFMatHubPickerViewDelegate
  {
    // Called when the panel is selected to start the task.
    void SelectedIslandViewWithTaskID(EFMatTaskIslandView islandView, string taskID);
  }
}
