/*
 * Notified when the user clicks quit on the quit panel.
 */
namespace EFMat
{
  public interface IQuitPanelViewDelegate
  {
    void UserClickedQuit();
  }
}
