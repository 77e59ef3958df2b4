/*
 * Puts a GeneralTask together from its parts. Each Set call returns the builder; Build gives each
 * view its config and elements, configures the algorithm and the item configurator, hands the
 * views, the responder and the trial sequence controller to the trial, and sets everything on the
 * task, with its intro.
 */
using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// Keeps each part until Build. The Set calls may come in any order, and a later call to the
    /// same setter replaces the earlier value.
    /// </summary>
    public class GeneralTaskBuilder
    {
        /// <summary>
        /// The caller's task instance, which Build fills in and returns. It is the same object, not
        /// a copy, so building twice rewires one task.
        /// </summary>
        private GeneralTask _task;
        private SimpleSequenceAlgorithm _algorithm;
        /// <summary>
        /// Optional. When it is null, Build uses the algorithm unchanged.
        /// </summary>
        private SimpleSequenceAlgorithmConfig _algorithmConfig;
        private ITaskConfig _taskConfig;
        private GeneralTaskView _taskView;
        private ITaskViewConfig _taskViewConfig;
        private ITaskViewElements _taskViewElements;
        private GeneralTaskTrial _trial;
        private GeneralTaskView _stimulusView;
        private ITaskViewElements _stimulusViewElements;
        private GeneralTaskResponseView _responseView;
        private ITaskViewElements _responseViewElements;
        private GeneralTaskResponder _responder;
        private GeneralTaskResponderConfig _responderConfig;
        private ITrialSequenceController _trialSequenceController;
        private ITaskItemConfigurator _itemConfigurator;
        private ITaskItemConfiguratorConfig _itemConfiguratorConfig;
        private ITaskTrialLogger _trialLogger;
        private ITaskSummaryLogger _summaryLogger;
        private ITaskAccumulator _accumulator;
        private ITaskActivity _taskIntro;

        public GeneralTaskBuilder SetTask(GeneralTask task) { _task = task; return this; }
        public GeneralTaskBuilder SetAlgorithm(SimpleSequenceAlgorithm algorithm) { _algorithm = algorithm; return this; }
        public GeneralTaskBuilder SetAlgorithmConfig(SimpleSequenceAlgorithmConfig config) { _algorithmConfig = config; return this; }
        public GeneralTaskBuilder SetTaskConfig(ITaskConfig config) { _taskConfig = config; return this; }
        public GeneralTaskBuilder SetTaskView(GeneralTaskView view) { _taskView = view; return this; }
        public GeneralTaskBuilder SetTaskViewConfig(ITaskViewConfig config) { _taskViewConfig = config; return this; }
        public GeneralTaskBuilder SetTaskViewElements(ITaskViewElements elements) { _taskViewElements = elements; return this; }
        public GeneralTaskBuilder SetTrial(GeneralTaskTrial trial) { _trial = trial; return this; }
        public GeneralTaskBuilder SetStimulusView(GeneralTaskView view) { _stimulusView = view; return this; }
        public GeneralTaskBuilder SetStimulusViewElements(ITaskViewElements elements) { _stimulusViewElements = elements; return this; }
        public GeneralTaskBuilder SetResponseView(GeneralTaskResponseView view) { _responseView = view; return this; }
        public GeneralTaskBuilder SetResponseViewElements(ITaskViewElements elements) { _responseViewElements = elements; return this; }
        public GeneralTaskBuilder SetResponder(GeneralTaskResponder responder) { _responder = responder; return this; }
        public GeneralTaskBuilder SetResponderConfig(GeneralTaskResponderConfig config) { _responderConfig = config; return this; }
        public GeneralTaskBuilder SetTrialSequenceController(ITrialSequenceController controller) { _trialSequenceController = controller; return this; }
        public GeneralTaskBuilder SetItemConfigurator(ITaskItemConfigurator configurator) { _itemConfigurator = configurator; return this; }
        public GeneralTaskBuilder SetItemConfiguratorConfig(ITaskItemConfiguratorConfig config) { _itemConfiguratorConfig = config; return this; }
        public GeneralTaskBuilder SetTrialLogger(ITaskTrialLogger logger) { _trialLogger = logger; return this; }
        public GeneralTaskBuilder SetSummaryLogger(ITaskSummaryLogger logger) { _summaryLogger = logger; return this; }
        public GeneralTaskBuilder SetAccumulator(ITaskAccumulator accumulator) { _accumulator = accumulator; return this; }
        public GeneralTaskBuilder SetTaskIntro(ITaskActivity intro) { _taskIntro = intro; return this; }

        /// <summary>
        /// Build needs the task, trial and responder to be set, and the algorithm too when an
        /// algorithm config is given; each is dereferenced without a null check. The task view and
        /// the stimulus and response views may be left unset, because their setup calls use ?. and
        /// are skipped when the view is null.
        /// </summary>
        public GeneralTask Build()
        {
            // Only the task view gets a config here; the stimulus and response views get just
            // their elements.
            _taskView?.SetConfig(_taskViewConfig);
            _taskView?.SetElements(_taskViewElements);
            _stimulusView?.SetElements(_stimulusViewElements);
            _responseView?.SetElements(_responseViewElements);
            // The responder gets its config before the trial chain below hands it to the trial.
            _responder.Config = _responderConfig;
            _task.Config = _taskConfig;
            // For example, a null config keeps the algorithm exactly as set, while a non-null
            // config makes the task's Algorithm whatever Configure returns.
            _task.Algorithm = _algorithmConfig == null ? _algorithm : _algorithm.Configure(_algorithmConfig);
            // With no item configurator, the task's ItemConfigurator stays null, and the
            // configurator config is ignored.
            _task.ItemConfigurator = _itemConfigurator?.Configure(_itemConfiguratorConfig);
            // The task's Trial is the value returned by the last call in this chain, so each Set
            // method on the trial must return the trial it configured.
            _task.Trial = _trial.SetStimulusView(_stimulusView).SetResponseView(_responseView).SetResponder(_responder)
                .SetTrialSequenceController(_trialSequenceController);
            // A presenter is made even when no task view was set. GeneralTask calls Present and
            // Dismiss on it, and its feedback step skips a null TaskView.
            _task.TaskViewPresenter = new GeneralTaskViewPresenter { TaskView = _taskView };
            _task.TrialLogger = _trialLogger;
            _task.TaskSummaryLogger = _summaryLogger;
            _task.TaskAccumulator = _accumulator;
            // A null intro makes the task's Begin start the trials at once.
            _task.TaskIntro = _taskIntro;
            return _task;
        }
    }
}
