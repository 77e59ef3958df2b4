/*
 * A parameter group reporting which task type to run and the general algorithm it uses.
 */
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using Stimuli;

namespace Stimuli
{
    [PropertyGroupTitle("Task Configuration", "")]
    public interface ITaskConfiguration : IPropertyGroup
    {
        TaskType GetTaskType();
        IAlgorithm GetAlgorithm();
    }
}
