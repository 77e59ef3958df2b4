/*
 * Builds one task of a controller. A tasks provider gives the builder its data source, a copy of
 * the task config and the controller's view elements; BuildTask then builds the task from
 * BaseBuilder. BaseBuilder collects what the Use factories supply (the task, its views and their
 * elements, the trial and its config, the responder or the trial sequence controller, the task
 * logger with its trial and summary loggers, accumulator and logging meta, the item configurator
 * and the intro and outro tros) into a CoreGeneralTaskBuilder. Each task's builders override the factories, and override BaseBuilder
 * to add the algorithm, the task config and the item configurator. The build copies this file
 * into each generation's namespace.
 */
using CoreSequence;
using CoreTP;
using TaskPattern;

namespace JALVOTIA.Core
{
    public abstract class CoreTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public CoreTaskConfig TaskConfig { get; set; }
        public CoreTaskControllerViewElements ViewElements { get; set; }
        public object BuilderConfig { get; set; }

        public ITask BuildTask() {
            return BaseBuilder().Build();
        }

        protected virtual CoreGeneralTaskBuilder BaseBuilder() {
            ITaskTimingConfig timingConfig = (TaskConfig as ITaskTimingConfigSource)?.TimingConfig;
            CoreGeneralTaskBuilder builder = new CoreGeneralTaskBuilder();
            builder.SetTask(UseTask());
            builder.SetTaskConfig(TaskConfig);
            builder.SetTaskView(UseTaskView());
            builder.SetTaskViewElements(UseTaskViewElements());
            builder.SetTrial(UseTrial());
            builder.SetTrialConfig(UseTrialConfig(timingConfig));
            builder.SetStimulusView(UseStimulusView());
            builder.SetStimulusViewElements(UseStimulusViewElements());
            builder.SetResponseView(UseResponseView());
            builder.SetResponseViewElements(UseResponseViewElements());
            builder.SetResponder(UseResponder());
            builder.SetResponderConfig(UseResponderConfig(timingConfig));
            builder.SetTrialSequenceController(UseTrialSequenceController());
            builder.SetItemConfigurator(UseItemConfigurator());
            builder.SetItemConfiguratorConfig(UseTaskItemConfiguratorConfig());

            ICoreTaskLogger taskLogger = UseTaskLogger()?.SetLoggingMeta(UseLoggingMeta());
            GeneralTaskTrialLogger trialLogger = UseTrialLogger();
            GeneralTaskSummaryLogger summaryLogger = UseSummaryLogger();
            GeneralTaskAccumulator accumulator = UseAccumulator();
            if (taskLogger != null) {
                taskLogger.TrialLogger = trialLogger;
                taskLogger.TaskSummaryLogger = summaryLogger;
                taskLogger.TaskAccumulator = accumulator;
            }
            builder.SetTaskLogger(taskLogger);
            builder.SetTrialLogger(trialLogger);
            builder.SetSummaryLogger(summaryLogger);
            builder.SetAccumulator(accumulator);

            builder.SetCoreTaskTros(UseCoreTaskTros()?.SetConfig(UseCoreTaskTrosConfig()));
            return builder;
        }

        /// <summary>
        /// The algorithm of a task whose item configurator says when the trials have run out.
        /// </summary>
        protected InfiniteSequenceAlgorithm UseInfiniteSequenceAlgorithm() {
            return new InfiniteSequenceAlgorithm();
        }

        /// <summary>
        /// A sequence of numTrials trials, such as a practice sized to its dataset.
        /// </summary>
        protected SimpleSequenceAlgorithmConfig UseSimpleSequenceAlgorithmConfig(int numTrials) {
            return new SimpleSequenceAlgorithmConfig { sequenceLength = numTrials };
        }

        protected virtual GeneralTask UseTask() {
            return new CoreTask();
        }

        protected virtual GeneralTaskView UseTaskView() {
            return null;
        }

        protected virtual ITaskViewElements UseTaskViewElements() {
            return null;
        }

        protected virtual GeneralTaskTrial UseTrial() {
            return new CoreTaskTrial();
        }

        protected virtual GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null) {
            return null;
        }

        protected virtual GeneralTaskView UseStimulusView() {
            return null;
        }

        protected virtual ITaskViewElements UseStimulusViewElements() {
            return null;
        }

        protected virtual GeneralTaskResponseView UseResponseView() {
            return null;
        }

        protected virtual ITaskViewElements UseResponseViewElements() {
            return null;
        }

        /// <summary>
        /// The keyboard config of the response view; the tasks hand it to their response views
        /// through the view configs, so the base builds nothing with it.
        /// </summary>
        protected virtual ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null) {
            return keyboardConfig;
        }

        protected virtual GeneralTaskResponder UseResponder() {
            return new GeneralTaskResponder();
        }

        protected virtual GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) {
            return new GeneralTaskResponderConfig { timingConfig = timingConfig as GeneralTaskTimingConfig };
        }

        /// <summary>
        /// The controller of a trial that runs as step sequences, or null for a trial that the
        /// responder runs.
        /// </summary>
        protected virtual GeneralTrialSequenceController UseTrialSequenceController() {
            return null;
        }

        protected virtual ICoreTaskLoggingMeta UseLoggingMeta() {
            return (TaskConfig as ICoreTaskLoggingMetaSource)?.LoggingMeta;
        }

        protected virtual ICoreTaskLogger UseTaskLogger() {
            return null;
        }

        protected virtual GeneralTaskTrialLogger UseTrialLogger() {
            return null;
        }

        protected virtual GeneralTaskSummaryLogger UseSummaryLogger() {
            return null;
        }

        protected virtual GeneralTaskAccumulator UseAccumulator() {
            return null;
        }

        protected virtual ITaskItemConfigurator UseItemConfigurator() {
            return null;
        }

        protected virtual ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() {
            return null;
        }

        /// <summary>
        /// The screens before and after the trials, or null for a task without them.
        /// </summary>
        protected virtual ICoreTaskTros UseCoreTaskTros() {
            return null;
        }

        protected virtual ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            return null;
        }
    }

    /// <summary>
    /// A GeneralTaskBuilder that also gives the task its logger and tros, and the trial its config.
    /// </summary>
    public class CoreGeneralTaskBuilder : GeneralTaskBuilder
    {
        private GeneralTaskTrialConfig _trialConfig;
        private ICoreTaskLogger _taskLogger;
        private ICoreTaskTros _taskTros;

        public CoreGeneralTaskBuilder SetTrialConfig(GeneralTaskTrialConfig config) {
            _trialConfig = config;
            return this;
        }

        public CoreGeneralTaskBuilder SetTaskLogger(ICoreTaskLogger taskLogger) {
            _taskLogger = taskLogger;
            return this;
        }

        public CoreGeneralTaskBuilder SetCoreTaskTros(ICoreTaskTros taskTros) {
            _taskTros = taskTros;
            return this;
        }

        public new GeneralTask Build() {
            GeneralTask task = base.Build();
            task.Trial.Configure(_trialConfig);
            if (task is CoreTask coreTask) {
                coreTask.TaskLogger = _taskLogger;
                coreTask.TaskTros = _taskTros;
            }
            return task;
        }
    }
}
