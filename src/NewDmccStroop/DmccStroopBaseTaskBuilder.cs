/*
 * Supplies the colour-word task parts that every block shares. Each Use hook returns the concrete
 * task, trial, views, responder, loggers or accumulator, and BaseBuilder installs an
 * infinite-sequence algorithm as the default. Subclasses choose a dataset through UseDataset and
 * attach an item configurator built by ItemConfiguratorWithKey and ItemConfiguratorConfig.
 * ItemConfiguratorConfig reads stimulusSet from the task config, so that field must be set first.
 */
using UnityEngine;

using NewMuri.Core;
using TaskPattern;


namespace NewDmccStroop
{
	public class DmccStroopBaseTaskBuilder : CoreTaskBuilder
	{
        #region Helpers
        /// <summary>
        /// These three accessors use as-casts, so each yields null rather than throwing when the
        /// assigned object is of another type; any member access on that null then fails.
        /// </summary>
        protected DmccStroopTaskConfig _taskConfig => TaskConfig as DmccStroopTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected DmccStroopDataSource _dataSource => DataSource as DmccStroopDataSource;
        #endregion


        #region Standar Task Implementation
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // Every block starts with an infinite sequence; the practice builder and its
            // subclasses later add an algorithm config sized to their trial count.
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
        /// includeProgess defaults to false; the practice builder calls this with no argument, so
        /// progress display is off there.
        /// </summary>
        protected virtual DmccStroopTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccStroopTaskViewConfig
            {
                includeProgess = includeProgess,
            };
        }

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
        /// The timing config is downcast with as, so a timing config of any other type reaches the
        /// responder as null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new DmccStroopResponderConfig
            {
                timingConfig = timingConfig as DmccStroopTimingConfig,
            };
        }
        
        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }
        #endregion


        #region Logging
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
        #endregion


        #region Dataset
        /// <summary>
        /// Returns null here; the assessment builder and its subclasses override it to fetch a
        /// keyed dataset from the data source.
        /// </summary>
        protected virtual DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return null;
        }
        #endregion


        #region ItemConfigurator
        /// <summary>
        /// The generic item-configurator hooks return null; subclasses set the configurator
        /// directly through ItemConfiguratorWithKey and ItemConfiguratorConfig.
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
        /// The key is ignored: every call yields a new default configurator.
        /// </summary>
        protected virtual DmccStroopItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccStroopItemConfigurator();
        }

        protected virtual DmccStroopItemConfiguratorConfig ItemConfiguratorConfig(DmccStroopDataset dataset)
        {
            // stimulusSet is read from the task config at call time, so it must already be
            // assigned, as the assessment builder does before calling this.
            return new DmccStroopItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }
        #endregion
	}
}
