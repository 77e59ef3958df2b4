/*
 * The builders of the congruency tasks: the assessment over the dataset its key names, on the
 * congruency view elements; the practice, whose stimulus view marks each answer, and the remedial
 * round; and the tutorial, which runs only its keyframed intro and logs nothing.
 */
using EFMat;
using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// Builds the assessment task and is the base of the practice, remedial and tutorial builders,
    /// each of which overrides only the parts it changes. EFMatCongruencyTasks.Add sets DataSource,
    /// TaskConfig, ViewElements and datasetKey on it before calling BuildTask.
    /// </summary>
    public class EFMatCongruencyBaseTaskBuilder : EFMatTaskBuilder
    {
        /// <summary>
        /// The key of this task's dataset in the shared data source. It is null for a tutorial,
        /// since Add passes a null dataset.
        /// </summary>
        public string datasetKey;

        /// <summary>
        /// Both casts use as, so the wrong element or data source type yields null, and any Use
        /// method that reads the result throws.
        /// </summary>
        protected EFMatCongruencyTaskControllerViewElements _viewElements => ViewElements as EFMatCongruencyTaskControllerViewElements;
        protected EFMatCongruencyDataSource _dataSource => DataSource as EFMatCongruencyDataSource;

        protected override GeneralTask UseTask() { return new EFMatCongruencyTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatCongruencyTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskView UseStimulusView() { return new EFMatCongruencyStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatCongruencyResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.responseViewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatCongruencyResponder(); }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatCongruencyTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatTrialCountsSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatCongruencyAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatCongruencyItemConfigurator(); }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            // Looks the dataset up by key at build time. EFMatCongruencyTasks.Dataset has already
            // handed the dataset to DataSource before Add runs, so the key resolves.
            return new EFMatCongruencyItemConfiguratorConfig { dataset = _dataSource.DatasetWithKey(datasetKey) };
        }
    }

    public class EFMatCongruencyPracticeTaskBuilder : EFMatCongruencyBaseTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatCongruencyPracticeTask(); }

        /// <summary>
        /// Practice and remedial trials need the feedback elements, which PresentTrialFeedback
        /// reads in its practice branch. The assessment's plain stimulus view leaves them unset.
        /// </summary>
        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatCongruencyStimulusView { practiceFeedbackElements = _viewElements.practiceFeedbackElements };
        }
    }

    /// <summary>
    /// Keeps the practice stimulus view, with its right and wrong marks, and changes only the task.
    /// </summary>
    public class EFMatCongruencyRemedialTaskBuilder : EFMatCongruencyPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatCongruencyRemedialTask(); }
    }

    public class EFMatCongruencyTutorialTaskBuilder : EFMatCongruencyBaseTaskBuilder
    {
        protected override GeneralTaskBuilder BaseBuilder()
        {
            // Replaces the base builder's algorithm with a SimpleSequenceAlgorithm and its config.
            return base.BaseBuilder().SetAlgorithm(new SimpleSequenceAlgorithm()).SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(0));
        }

        protected override GeneralTask UseTask() { return new EFMatTutorialTask(); }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return null; }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return null; }

        protected override GeneralTaskAccumulator UseAccumulator() { return null; }

        protected override ITaskItemConfigurator UseItemConfigurator() { return null; }

        /// <summary>
        /// Returning null here means the base's DatasetWithKey is never called with the tutorial's
        /// null datasetKey.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() { return null; }

        protected override ITaskActivity UseTaskIntro() { return new EFMatTutorialActivity(); }

        protected override ITaskViewElements UseTaskIntroViewElements() { return _viewElements.tutorialViewElements; }
    }
}
