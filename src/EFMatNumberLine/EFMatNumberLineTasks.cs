/*
 * Runs a number line stage: its tasks builder makes, over one data source, a single task-only
 * block, or the tutorial, practice and remedial round the config enables, then the assessment.
 * Each task runs the trials of its dataset on a shallow copy of the config, with the progress
 * bar; the practice counts its wrong answers, and a practice with as many as the config allows
 * calls for the remedial round, which shows its splash before its first trial. The tutorial runs
 * only its keyframed intro and logs nothing.
 */
using System.Collections.Generic;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatNumberLine
{
    /// <summary>
    /// Before the base controller asks for its tasks builder, Configure must have been called,
    /// because CreateTasksBuilder reads _config. It returns the controller typed as its base, so a
    /// caller can chain the call.
    /// </summary>
    public class EFMatNumberLineTaskController : EFMatGeneralTaskController
    {
        protected EFMatNumberLineTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(EFMatNumberLineTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        /// <summary>
        /// The builder gets only the task config and the scene's view elements here; it creates the
        /// data source itself each time BuildTasks runs.
        /// </summary>
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatNumberLineTasks { TaskConfig = _config.taskConfig, ViewElements = _config.viewElements };
        }
    }

    public class EFMatNumberLineTaskControllerConfig
    {
        public EFMatNumberLineTaskControllerViewElements viewElements;
        public EFMatNumberLineTaskConfig taskConfig;
    }

    /// <summary>
    /// The scene's parts of a number line stage: the task's frame (with the trial's views, the
    /// progress bar and the remedial splash) and the tutorial.
    /// </summary>
    public class EFMatNumberLineTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatNumberLineTaskViewElements taskViewElements;
        public EFMatTutorialViewElements tutorialViewElements;
    }

    public class EFMatNumberLineTasks : IEFMatTasksBuilder
    {
        public EFMatNumberLineTaskConfig TaskConfig { get; set; }
        /// <summary>
        /// Anyone may set the view elements, but only this builder and its subclasses can read them
        /// back.
        /// </summary>
        public EFMatNumberLineTaskControllerViewElements ViewElements { protected get; set; }
        /// <summary>
        /// A new data source is created on every BuildTasks call and shared by every task built in
        /// that call.
        /// </summary>
        public EFMatNumberLineDataSource DataSource { get; private set; }

        private List<ITask> _tasks;
        public List<ITask> Tasks => _tasks;
        /// <summary>
        /// Until BuildTasks has run, _tasks is null, so Count reports 0 rather than throwing.
        /// </summary>
        public int Count => _tasks != null ? _tasks.Count : 0;

        /// <summary>
        /// Each call starts a fresh task list and loads the number set again, so calling it twice
        /// rebuilds the stage rather than appending to it.
        /// </summary>
        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            DataSource = new EFMatNumberLineDataSource();
            DataSource.Configure(new EFMatNumberLineDataSourceConfig { taskConfig = TaskConfig });

            // A task-only type returns right after its tasks, so the tutorial, practice and
            // remedial flags are not read. Any value not listed here falls through to the full
            // sequence below.
            switch (TaskConfig.taskOnlyType)
            {
                case EFMatNumberLineTaskConfig.TaskOnlyType.Practice:
                    Add(new EFMatNumberLinePracticeTaskBuilder(), "practice");
                    return;
                case EFMatNumberLineTaskConfig.TaskOnlyType.PracticeAndRemedial:
                    // Here the remedial round is added without checking enableRemedial or
                    // usingRemedial, unlike in the full sequence.
                    Add(new EFMatNumberLinePracticeTaskBuilder(), "practice");
                    Add(new EFMatNumberLineRemedialTaskBuilder(), "remedial");
                    return;
                case EFMatNumberLineTaskConfig.TaskOnlyType.Assessment:
                    Add(new EFMatNumberLineBaseTaskBuilder(), "assessment");
                    return;
            }
            if (TaskConfig.enableTutorial)
            {
                // The tutorial gets a null key, so its config copy carries no dataset.
                Add(new EFMatTutorialTaskBuilder { TutorialViewElements = ViewElements.tutorialViewElements }, null);
            }
            if (TaskConfig.enablePractice)
            {
                Add(new EFMatNumberLinePracticeTaskBuilder(), "practice");
                // The remedial round is added only inside the practice branch, and only when both
                // flags are set. With practice disabled, it never appears.
                if (TaskConfig.enableRemedial && TaskConfig.usingRemedial)
                {
                    Add(new EFMatNumberLineRemedialTaskBuilder(), "remedial");
                }
            }
            // In the full sequence the assessment is always added, and always last.
            Add(new EFMatNumberLineBaseTaskBuilder(), "assessment");
        }

        /// <summary>
        /// Builds a task on a copy of the config that holds the data source and the dataset its key
        /// names (none for a tutorial).
        /// </summary>
        private void Add(EFMatTaskBuilder builder, string datasetKey)
        {
            // Each task gets its own config copy, so setting dataset on one copy does not change
            // another task's copy or TaskConfig itself.
            EFMatNumberLineTaskConfig config = EFMatCloneUtil.ShallowClone(TaskConfig);
            config.dataSource = DataSource;
            // A key that the number set does not hold yields DatasetWithKey's empty 0 to 100
            // dataset, so that task gets zero trials.
            config.dataset = datasetKey == null ? null : DataSource.DatasetWithKey(datasetKey);
            builder.DataSource = DataSource;
            builder.TaskConfig = config;
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            // Tasks land in the list in the order Add is called.
            _tasks.Add(builder.BuildTask());
        }
    }

    /// <summary>
    /// The assessment's builder, and the base of the others: one trial for each item of the
    /// config's dataset.
    /// </summary>
    public class EFMatNumberLineBaseTaskBuilder : EFMatTaskBuilder
    {
        protected EFMatNumberLineTaskConfig _taskConfig => TaskConfig as EFMatNumberLineTaskConfig;
        protected EFMatNumberLineTaskControllerViewElements _viewElements => ViewElements as EFMatNumberLineTaskControllerViewElements;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            // The sequence length is the dataset's item count; for example, a set of 10 numbers
            // gives 10 trials. Only number line tasks come here, never the tutorial, so dataset is
            // set.
            return base.BaseBuilder()
                .SetAlgorithm(new SimpleSequenceAlgorithm())
                .SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Count))
                .SetTaskViewConfig(new EFMatNumberLineTaskViewConfig { includeProgess = true });
        }

        protected override GeneralTask UseTask() { return new EFMatNumberLineTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatNumberLineTaskView(); }

        /// <summary>
        /// The stimulus and response view elements below are looked up inside this same task frame.
        /// </summary>
        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskTrial UseTrial() { return new EFMatNumberLineTaskTrial(); }

        protected override GeneralTaskView UseStimulusView() { return new EFMatNumberLineStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.taskViewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatNumberLineResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.taskViewElements.responseViewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatNumberLineResponder(); }

        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatNumberLineTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatTrialCountsSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatNumberLineAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatNumberLineItemConfigurator(); }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            // The item configurator walks the same dataset whose Count sized the sequence, so each
            // trial index has an item.
            return new EFMatNumberLineItemConfiguratorConfig { dataset = _taskConfig.dataset };
        }
    }

    /// <summary>
    /// Only the task type differs; the views, loggers and accumulator come from the base builder.
    /// </summary>
    public class EFMatNumberLinePracticeTaskBuilder : EFMatNumberLineBaseTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatNumberLinePracticeTask(); }
    }

    public class EFMatNumberLineRemedialTaskBuilder : EFMatNumberLineBaseTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatNumberLineRemedialTask(); }
    }

    public class EFMatNumberLinePracticeTask : EFMatNumberLineTask, IPracticeTask, IAbortablePracticeTask
    {
        /// <summary>
        /// Counts across all of this task's trials and is never reset while the task runs.
        /// </summary>
        private int _practiceErrors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            // Each trial whose result is not correct adds one.
            if (!(result as GeneralTaskTrialResult).isCorrect)
            {
                _practiceErrors++;
            }
            return result;
        }

        protected virtual bool FailedPractice()
        {
            // With practiceErrorsForRemedial at 2, a practice with 2 or more wrong answers fails;
            // at 0, every practice fails.
            return _practiceErrors >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            // The task's output carries only whether the practice failed.
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }

    public class EFMatNumberLineRemedialTask : EFMatNumberLinePracticeTask, IRemedialTask
    {
        /// <summary>
        /// The remedial task inherits the error count but never reports a failure, so it cannot
        /// call for another round.
        /// </summary>
        protected override bool FailedPractice() => false;

        protected override void DoPretrial(ITaskTrial trial)
        {
            // From the second trial on, the pretrial runs at once. Only the first trial waits for
            // the splash, and base.DoPretrial then runs in the splash's callback.
            if (_itemConfigurator.trialIndex != 0)
            {
                base.DoPretrial(trial);
                return;
            }
            (TaskViewPresenter.TaskView as EFMatNumberLineTaskView).GetElements.remedialSplashViewElements.ShowUntilReady(() => base.DoPretrial(trial));
        }
    }

    /// <summary>
    /// Writes a number line trial's row: the number, its place, the answers, their error and times.
    /// </summary>
    public class EFMatNumberLineTrialLogger : EFMatPartTrialLogger
    {
        private EFMatNumberLineItemConfigurator _itemConfigurator;
        private EFMatNumberLineTaskConfig _taskConfig;

        /// <summary>
        /// TrialRow reads both fields, so they must be set before a row is written.
        /// </summary>
        public void SetItemAndTaskConfigurator(EFMatNumberLineItemConfigurator itemConfigurator, EFMatNumberLineTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfigurator;
            _taskConfig = taskConfig;
        }

        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatNumberLineTaskTrialResult result = taskTrialResult as EFMatNumberLineTaskTrialResult;
            // The item comes from the configurator's current trial, so the configurator must still
            // be on this trial when the row is built; TrialNumber is its index, counted from 0.
            EFMatNumberLineDatasetItem item = _itemConfigurator.Trial();
            return new JsonObject()
                .Add("TrialNumber", _itemConfigurator.trialIndex)
                .Add("NumberSet", _taskConfig.numberSetLabel.ToString())
                .Add("Stimulus", item.stimulus)
                .Add("NumberLineMax", item.numberLineMax)
                .Add("TargetValue", result.targetValue)
                .Add("FirstAnswer", result.firstAnswer)
                .Add("FinalAnswer", result.finalAnswer)
                .Add("Difference", result.stimAndAnswerDifference)
                .Add("PercentAbsoluteError", result.percentageAbsoluteError)
                .Add("IsCorrect", result.isCorrect)
                .Add("PerfectAnswer", result.perfectAnswer)
                .Add("TimedOut", result.timeOut)
                .Add("FirstClick", result.firstClick)
                .Add("PresentationTime", result.presentationTime)
                .Add("ResponseTime", result.responseTime);
        }
    }

    /// <summary>
    /// Counts the trials, right (within a tenth of the line), wrong and unanswered, by number set.
    /// </summary>
    public class EFMatNumberLineAccumulator : EFMatTrialCountsAccumulator
    {
        private EFMatNumberLineTaskConfig _taskConfig;

        /// <summary>
        /// Condition reads this config, so it must be set before the counts are grouped.
        /// </summary>
        public void SetTaskConfig(EFMatNumberLineTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        protected override bool TimedOut(ITaskTrialResult taskTrialResult)
        {
            return (taskTrialResult as EFMatNumberLineTaskTrialResult).timeOut;
        }

        /// <summary>
        /// No number line trial counts as a switch trial.
        /// </summary>
        protected override bool IsSwitchTrial(ITaskTrialResult taskTrialResult) => false;

        /// <summary>
        /// Counts are grouped under the enum name, such as "WholeNumbers" or "DecimalPercentage".
        /// </summary>
        protected override string Condition() => _taskConfig.numberSetLabel.ToString();
    }
}
