/*
 * Pairs Load, which reads from a version data accessor, with Unload for releasing a feedback
 * resource.
 */
using SimpleStimulusResponse.Task.DataSource.DataAccessor;

namespace SimpleStimulusResponse.Task.Feedback.Resource
{
    public interface ISimpleStimulusResponseFeedbackResource
    {
        void Load(ISimpleStimulusResponseVersionDataAccessor dataAccessor);
        void Unload();
    }
}
