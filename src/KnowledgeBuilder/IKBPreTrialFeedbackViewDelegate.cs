/*
 * Notified when done is selected on the pre-trial feedback view.
 */
namespace KnowledgeBuilder
{
  public interface IKBPreTrialFeedbackViewDelegate
  {
    void DoneSelected();
  }
}
