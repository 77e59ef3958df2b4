namespace EFMat
{
  /// <summary>
  /// Receives only the view; the picker-view variant also passes the task ID.
  /// </summary>
  public interface IEFMatTaskIslandViewDelegate
  {
    // Called when the panel is selected to start the task.
    void SelectedIslandView(EFMatTaskIslandView islandView);
  }
}
