using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatComparison
{
    /// <summary>
    /// Runs a comparison stage's tasks, built by EFMatComparisonTasks from the stage's config and
    /// the panel's view elements.
    /// </summary>
    public class EFMatComparisonTaskController : EFMatGeneralTaskController
    {
        protected EFMatComparisonTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(EFMatComparisonTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatComparisonTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatComparisonTaskControllerConfig
    {
        public EFMatComparisonTaskControllerViewElements viewElements;
        public EFMatComparisonTaskConfig taskConfg;
    }

    /// <summary>
    /// The scene's parts of a comparison: the task's frame, the two items shown and the two
    /// tapped, the practice marks and the tutorial.
    /// </summary>
    public class EFMatComparisonTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public EFMatComparisonStimulusViewElements stimulusViewElements;
        public EFMatComparisonResponseViewElements responseViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public EFMatTutorialViewElements tutorialViewElements;
    }
}
