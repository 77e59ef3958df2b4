/*
 * Supplies the cue-probe task's parts to the generic task builder as overridable factory methods:
 * the task, its views and view elements, trial, trial sequence controller, responder, loggers and
 * accumulator. The typed properties downcast the builder's untyped TaskConfig, ViewElements and
 * DataSource with `as`, so a mismatched type yields null rather than an exception. The dataset and
 * item configurator are left empty here, and the stage builders derived from this class fill them
 * in.
 */
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptBaseTaskBuilder : CoreTaskBuilder
    {
        protected DmccAxCptTaskConfig _taskConfig { get { return TaskConfig as DmccAxCptTaskConfig; } }
        protected CoreTaskControllerViewElements _viewElements { get { return ViewElements as CoreTaskControllerViewElements; } }
        protected DmccAxCptDataSource _dataSource { get { return DataSource as DmccAxCptDataSource; } }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // Every stage starts with the infinite sequence algorithm; the practice and remedial
            // builders later replace only its config with a simple sequence sized to their
            // dataset.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptTask();
        }

        protected override TaskPattern.GeneralTaskView UseTaskView()
        {
            return new DmccAxCptTaskView();
        }

        /// <summary>
        /// Progress display is off unless a caller asks for it; the practice builders pass false
        /// explicitly.
        /// </summary>
        protected virtual DmccAxCptTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccAxCptTaskViewConfig() { includeProgess = includeProgess, };
        }

        protected override TaskPattern.ITaskViewElements UseTaskViewElements()
        {
            // The task, stimulus and response view elements all come from the same TaskElements
            // object of the controller's view elements.
            return _viewElements.TaskElements;
        }

        protected override TaskPattern.GeneralTaskTrial UseTrial()
        {
            return new DmccAxCptTaskTrial();
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new DmccAxCptTrialSequenceController();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new DmccAxCptStimulusView();
        }

        protected override TaskPattern.ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override TaskPattern.GeneralTaskResponder UseResponder()
        {
            return new DmccAxCptResponder();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new DmccAxCptResponseView();
        }

        /// <summary>
        /// The timing config is downcast with `as`, so a timing config of another type leaves the
        /// responder's timingConfig null.
        /// </summary>
        protected override TaskPattern.GeneralTaskResponderConfig UseResponderConfig(TaskPattern.ITaskTimingConfig timingConfig = null)
        {
            return new DmccAxCptResponderConfig()
            {
                timingConfig = timingConfig as DmccAxCptTimingConfig,
            };
        }

        protected override TaskPattern.ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccAxCptTaskLogger();
        }

        protected override TaskPattern.GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccAxCptTrialLogger();
        }

        protected override TaskPattern.GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccAxCptSummaryLogger();
        }

        protected override TaskPattern.GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccAxCptAccumulator();
        }

        protected virtual DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // Returns no dataset by default. The assessment builder and its subclasses override
            // this to pick one of the data source's keyed datasets.
            return null;
        }


        protected override TaskPattern.ITaskItemConfigurator UseItemConfigurator()
        {
            // Returns null here because the assessment builder sets the item configurator and its
            // config on the builder directly in BaseBuilder.
            return null;
        }

        protected override TaskPattern.ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }


        protected virtual DmccAxCptItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // The key argument is not read, and every call returns a fresh configurator.
            return new DmccAxCptItemConfigurator();
        }

        protected virtual DmccAxCptItemConfiguratorConfig ItemConfiguratorConfig(DmccAxCptDataset dataset)
        {
            // stimulusSet is read from the task config, so it has to be assigned before this call,
            // as the assessment builder does.
            return new DmccAxCptItemConfiguratorConfig()
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
                viewElementsProvider = _viewElements.ViewElementsProvider,
            };
        }
    }
}
