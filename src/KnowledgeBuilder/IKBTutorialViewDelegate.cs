/*
 * Notified when done is selected on the tutorial view.
 */
namespace KnowledgeBuilder
{
  public interface IKBTutorialViewDelegate
  {
    void DoneSelected();
  }
}
