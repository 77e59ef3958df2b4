using TaskPattern;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    /// <summary>
    /// Supplies the cue-probe task's parts to the core task builder: the task, its views and view
    /// elements, trial, responder, loggers and accumulator. The trial runs on its responder and its
    /// two views, which hand the response windows to each other. The stage builders pick the
    /// dataset and set the item configurator.
    /// </summary>
    public class DmccAxCptBaseTaskBuilder : CoreTaskBuilder
    {
        protected DmccAxCptTaskConfig _taskConfig { get => TaskConfig as DmccAxCptTaskConfig; }
        protected CoreTaskControllerViewElements _viewElements { get => ViewElements; }
        protected DmccAxCptDataSource _dataSource { get => DataSource as DmccAxCptDataSource; }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new DmccAxCptTaskView();
        }

        protected virtual DmccAxCptTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccAxCptTaskViewConfig { includeProgess = includeProgess };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new DmccAxCptTaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccAxCptStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccAxCptResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccAxCptResponseView();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new DmccAxCptResponderConfig { timingConfig = timingConfig as DmccAxCptTimingConfig };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccAxCptTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccAxCptTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccAxCptSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccAxCptAccumulator();
        }

        /// <summary>
        /// No dataset here; the assessment builder and those derived from it pick one of the data
        /// source's keyed datasets.
        /// </summary>
        protected virtual DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return null;
        }

        protected virtual DmccAxCptItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccAxCptItemConfigurator();
        }

        /// <summary>
        /// Reads the stimulus set from the task config, so the assessment builder stores it there
        /// first.
        /// </summary>
        protected virtual DmccAxCptItemConfiguratorConfig ItemConfiguratorConfig(DmccAxCptDataset dataset)
        {
            return new DmccAxCptItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
                viewElementsProvider = _viewElements.ViewElementsProvider
            };
        }
    }
}
