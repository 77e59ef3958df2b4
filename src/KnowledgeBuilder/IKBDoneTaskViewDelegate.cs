/*
 * Notified when done is selected on the done-task view.
 */
namespace KnowledgeBuilder
{
  public interface IKBDoneTaskViewDelegate
  {
    void DoneSelected();
  }
}
