/*
 * Supplies the Stroop-specific parts that the base builder asks for through its Use… hooks: the
 * task, views, responder, loggers, accumulator and trial type. Session builders then override only
 * the pieces that differ. The three typed properties re-cast the untyped TaskConfig, ViewElements
 * and DataSource members with `as`, so each yields null if the member holds another type.
 * BaseBuilder keeps the base setup and adds the infinite-sequence algorithm. The dataset, item
 * configurator and configurator-config hooks return null here; subclasses fill them in.
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CTP = CoreTP;

namespace DmccStroop
{
    public class DmccStroopBaseTaskBuilder : CoreTaskBuilder

    {
        /// <summary>
        /// Evaluated on every access, so a config assigned after construction is seen; a non-Stroop
        /// config gives null and the first member access throws.
        /// </summary>
        protected DmccStroopTaskConfig _taskConfig => TaskConfig as DmccStroopTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected DmccStroopDataSource _dataSource => DataSource as DmccStroopDataSource;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // Every derived builder inherits this algorithm; practice and remedial only add an
            // algorithm config on top of it after calling base.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }


        protected override GeneralTask UseTask()
        {
            return new DmccStroopTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new DmccStroopTaskView();
        }

        /// <summary>
        /// Progress display is off unless a caller passes true; the field name is used as spelled.
        /// </summary>
        protected virtual DmccStroopTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccStroopTaskViewConfig { includeProgess = includeProgess };
        }

        /// <summary>
        /// Needs ViewElements to be a CoreTaskControllerViewElements with TaskElements set before
        /// the hook runs, otherwise this throws.
        /// </summary>
        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new DmccStroopTaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccStroopStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccStroopResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccStroopResponseView();
        }

        /// <summary>
        /// A timing config of another type becomes null on the responder config, with no error
        /// here.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new DmccStroopResponderConfig { timingConfig = timingConfig as DmccStroopTimingConfig };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccStroopTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccStroopTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccStroopSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccStroopAccumulator();
        }

        /// <summary>
        /// Returns null by default; each session builder overrides it to pick its dataset by key
        /// from the data source.
        /// </summary>
        protected virtual DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// Null here because subclasses set the configurator on the builder directly, through
        /// ItemConfiguratorWithKey.
        /// </summary>
        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        /// <summary>
        /// The key is ignored: every call returns a fresh configurator of the same type.
        /// </summary>
        protected virtual DmccStroopItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccStroopItemConfigurator();
        }

        /// <summary>
        /// Reads stimulusSet from the task config, so the caller must assign it first; the
        /// assessment builder does this before calling.
        /// </summary>
        protected virtual DmccStroopItemConfiguratorConfig ItemConfiguratorConfig(DmccStroopDataset dataset)
        {
            DmccStroopItemConfiguratorConfig config =new DmccStroopItemConfiguratorConfig {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
            return config;
        }

    }
}
