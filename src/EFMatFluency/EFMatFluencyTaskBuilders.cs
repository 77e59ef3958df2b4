/*
 * The builders of the fluency tasks. The base builds the timed assessment over the first
 * numTrialsPerBlock problems of its list, its trials run by the fluency sequence controller and
 * bounded by the task view's countdown. The practice, over numTrialsPerPracticeBlock problems and
 * with no countdown, marks each answer; the remedial round takes its own problems.
 */
using CoreSequence;
using EFMat;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds the timed assessment. The practice builder derives from it, and the remedial builder
    /// from the practice one. They change only the dataset key, trial count, timer, task and a few
    /// views, so every other part of a fluency task comes from here.
    /// </summary>
    public class EFMatFluencyBaseTaskBuilder : EFMatTaskBuilder
    {
        /// <summary>
        /// The as-casts give null when the base holds another type, so a mismatched view elements
        /// object or config shows up as a NullReferenceException at first use.
        /// </summary>
        protected EFMatFluencyTaskControllerViewElements _viewElements => ViewElements as EFMatFluencyTaskControllerViewElements;
        protected EFMatFluencyTaskConfig _taskConfig => TaskConfig as EFMatFluencyTaskConfig;

        /// <summary>
        /// DatasetKey and NumTrials together pick the problems. With NumTrials 20, the first 20
        /// problems under "assessment" are used, or all of them if the list is shorter; a missing
        /// key gives an empty dataset.
        /// </summary>
        protected virtual string DatasetKey => "assessment";
        protected virtual int NumTrials => _taskConfig.numTrialsPerBlock;

        /// <summary>
        /// The seconds the task view counts down from; 0 for none.
        /// </summary>
        protected virtual int AssessmentTimer => (_taskConfig.TimingConfig as EFMatFluencyTimingConfig).assessmentTimer;

        /// <summary>
        /// The task view config carries the countdown length and the showTimer flag to the task
        /// view; since practice overrides AssessmentTimer with 0, its view gets no countdown.
        /// </summary>
        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder().SetTaskViewConfig(new EFMatFluencyTaskViewConfig { showTimer = _taskConfig.showTimer, assessmentTimer = AssessmentTimer });
        }

        protected override GeneralTask UseTask() { return new EFMatFluencyTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatFluencyTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskTrial UseTrial() { return new EFMatFluencyTaskTrial(); }

        protected override GeneralTaskView UseStimulusView() { return new EFMatFluencyStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.taskViewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatFluencyResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.taskViewElements.responseViewElements; }

        protected override GeneralTrialSequenceController UseTrialSequenceController() { return new EFMatFluencyTrialSequenceController(); }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatFluencyTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatFluencySummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatFluencyAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatFluencyItemConfigurator(); }

        /// <summary>
        /// DataSource must already hold the fluency data source, which the fluency tasks set before
        /// adding any builder; the dataset is cut to NumTrials problems here, not later.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return new EFMatFluencyItemConfiguratorConfig { dataset = (DataSource as EFMatFluencyDataSource).DatasetWithKey(DatasetKey, NumTrials) };
        }
    }

    /// <summary>
    /// Practice reads the "practice" list, counts numTrialsPerPracticeBlock, runs no countdown, and
    /// uses its own task and response view.
    /// </summary>
    public class EFMatFluencyPracticeTaskBuilder : EFMatFluencyBaseTaskBuilder
    {
        protected override string DatasetKey => "practice";
        protected override int NumTrials => _taskConfig.numTrialsPerPracticeBlock;
        protected override int AssessmentTimer => 0;

        protected override GeneralTask UseTask() { return new EFMatFluencyPracticeTask(); }

        /// <summary>
        /// The practice stimulus view gets the practice marks, the feedback elements and the
        /// config's feedback settings, which the base stimulus view does not take.
        /// </summary>
        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatFluencyPracticeStimulusView
            {
                practiceFeedbackElements = _viewElements.practiceFeedbackElements,
                feedbackElements = _viewElements.feedbackElements,
                feedbackSettings = _taskConfig.feedbackSettings
            };
        }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatFluencyPracticeResponseView(); }
    }

    /// <summary>
    /// Inherits practice's trial count, zero timer and views; only the task and the list it reads
    /// differ.
    /// </summary>
    public class EFMatFluencyRemedialTaskBuilder : EFMatFluencyPracticeTaskBuilder
    {
        protected override string DatasetKey => "remedial";

        protected override GeneralTask UseTask() { return new EFMatFluencyRemedialTask(); }
    }
}
