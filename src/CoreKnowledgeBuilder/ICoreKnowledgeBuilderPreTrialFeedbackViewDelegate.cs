/*
 * Notified when the done option of the pre-trial feedback view is selected.
 */
namespace CoreKnowledgeBuilder
{
    public interface ICoreKnowledgeBuilderPreTrialFeedbackViewDelegate
    {
        void DoneSelected();
    }
}
