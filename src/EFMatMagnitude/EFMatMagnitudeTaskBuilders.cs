/*
 * The builders of the comparison tasks. The base builds the magnitude task over the dataset its
 * task names, on the comparison view elements; the tutorial runs only its keyframed intro; the
 * practice and remedial tasks mark each answer right or wrong instead of highlighting it.
 */
using EFMat;
using EFMatComparison;
using TaskPattern;

namespace EFMatMagnitude
{
    /// <summary>
    /// Builds the assessment. The tutorial, practice and assessment builders derive from it, and
    /// the remedial builder from practice. Every part not overridden below comes from here.
    /// </summary>
    public class EFMatMagnitudeBaseTaskBuilder : EFMatTaskBuilder
    {
        protected EFMatComparisonTaskControllerViewElements _viewElements => ViewElements as EFMatComparisonTaskControllerViewElements;
        /// <summary>
        /// Null unless the tasks set DataSource to the magnitude data source before this builder
        /// runs.
        /// </summary>
        protected EFMatMagnitudeDataSource _dataSource => DataSource as EFMatMagnitudeDataSource;

        /// <summary>
        /// The key of the task's dataset in the data source.
        /// </summary>
        protected virtual string DatasetKey => "assessment";

        protected override GeneralTask UseTask() { return new EFMatMagnitudeTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatMagnitudeTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskView UseStimulusView() { return new EFMatMagnitudeStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatMagnitudeResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.responseViewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatMagnitudeResponder(); }

        /// <summary>
        /// The responder gets the timing config cast to the comparison timing type; with the
        /// default argument, or a config of another type, it gets null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new EFMatMagnitudeResponderConfig { timingConfig = timingConfig as EFMatComparisonTimingConfig };
        }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatMagnitudeTrialLogger(); }

        /// <summary>
        /// The summary uses the shared trial-count logger, which reads the counts the magnitude
        /// accumulator keeps.
        /// </summary>
        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatTrialCountsSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatMagnitudeAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatMagnitudeItemConfigurator(); }

        /// <summary>
        /// The dataset is looked up when the item configurator config is made; a key absent from
        /// the number set's JSON gives an empty dataset, so the task has no trials.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return new EFMatMagnitudeItemConfiguratorConfig { dataset = _dataSource.DatasetWithKey(DatasetKey) };
        }
    }

    public class EFMatMagnitudeTutorialTaskBuilder : EFMatMagnitudeBaseTaskBuilder
    {
        /// <summary>
        /// The tutorial replaces the base builder's algorithm with a simple sequence algorithm and
        /// its config.
        /// </summary>
        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder().SetAlgorithm(new SimpleSequenceAlgorithm()).SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(0));
        }

        protected override GeneralTask UseTask() { return new EFMatMagnitudeTutorialTask(); }

        /// <summary>
        /// The intro activity, its view and the tutorial view elements make up what the tutorial
        /// shows.
        /// </summary>
        protected override ITaskActivity UseTaskIntro() { return new EFMatMagnitudeTutorialActivity(); }

        protected override ITaskView UseTaskIntroView() { return new EFMatMagnitudeTutorialView(); }

        protected override ITaskViewElements UseTaskIntroViewElements() { return _viewElements.tutorialViewElements; }
    }

    /// <summary>
    /// Practice reads the "practice" pairs.
    /// </summary>
    public class EFMatMagnitudePracticeTaskBuilder : EFMatMagnitudeBaseTaskBuilder
    {
        protected override string DatasetKey => "practice";

        protected override GeneralTask UseTask() { return new EFMatMagnitudePracticeTask(); }

        protected override GeneralTaskView UseStimulusView()
        {
            // Only the stimulus view changes: it gets the practice feedback elements that show
            // each answer as right or wrong.
            return new EFMatMagnitudePracticeStimulusView { practiceFeedbackElements = _viewElements.practiceFeedbackElements };
        }
    }

    /// <summary>
    /// Inherits practice's stimulus view and reads the "remedial" pairs.
    /// </summary>
    public class EFMatMagnitudeRemedialTaskBuilder : EFMatMagnitudePracticeTaskBuilder
    {
        protected override string DatasetKey => "remedial";

        protected override GeneralTask UseTask() { return new EFMatMagnitudeRemedialTask(); }
    }

    /// <summary>
    /// Adds nothing, so the assessment reads the "assessment" pairs with the base parts.
    /// </summary>
    public class EFMatMagnitudeAssessmentTaskBuilder : EFMatMagnitudeBaseTaskBuilder
    {
    }
}
