/*
 * Notified when a resumable task controller releases control, with that controller as sender.
 */
namespace EFMatCorsi
{
  public interface IInterleavedTaskControllerDelegate
  {
    void ReleaseTaskControl(IResumableTaskController sender);
  }
}
