/*
 * Notified when done is selected on the trial feedback view.
 */
namespace KnowledgeBuilder
{
  public interface IKBTrialFeedbackViewDelegate
  {
    void DoneSelected();
  }
}
