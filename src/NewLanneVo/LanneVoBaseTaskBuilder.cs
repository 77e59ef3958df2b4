/*
 * Supplies every component a Simon-squared task needs by overriding the CoreTaskBuilder factory
 * methods, each of which returns a new Simon-squared view, trial, responder, logger or
 * accumulator. BaseBuilder adds an infinite-sequence algorithm to the base builder. Stimulus and
 * response views take their elements from the TaskElements of the controller view elements. The
 * dataset, item configurator and configurator config are left null here. Stage builders override
 * UseDataset and set the configurator from ItemConfiguratorWithKey and ItemConfiguratorConfig
 * inside their own BaseBuilder.
 */
using JaltanexVisualData.TaskTemplates.LanneVo.BaseImpl;
using NewMuri.Core;
using TaskPattern;
using CoreSequence;
using CoreTP;
using UnityEngine;

namespace NewLanneVo
{
    public class LanneVoBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// These accessors cast on every read and return null when the assigned object is of
        /// another type.
        /// </summary>
        protected LanneVoTaskConfig _taskConfig => TaskConfig as LanneVoTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected LanneVoDataSource _dataSource => DataSource as LanneVoDataSource;
        
        /// <summary>
        /// Stage builders call this first and then add their own settings to the builder it
        /// returns.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            
            return builder;
        }
        
        /**
         * The following methods, delegate, give the task correct dependencies for its creation.
         */
        protected override GeneralTask UseTask()
        {
            return new LanneVoTask();
        }
        
        protected override GeneralTaskView UseTaskView()
        {
            return new LanneVoTaskView();
        }
        
        /// <summary>
        /// The practice builder calls this with the default argument, which gives includeProgess
        /// false.
        /// </summary>
        protected virtual LanneVoTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new LanneVoTaskViewConfig
            {
                includeProgess = includeProgess
            };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        /// <summary>
        /// Each new trial receives the compressed config from the task config when it is created.
        /// </summary>
        protected override GeneralTaskTrial UseTrial()
        {
            LanneVoTaskTrial trial = new LanneVoTaskTrial();
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);

            return trial;
        }
        
        /// <summary>
        /// A timing config of any other type becomes null through the as cast.
        /// </summary>
        protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null)
        {
            return new LanneVoTaskTrialConfig
            {
                timingConfig = timingConfig as LanneVoTimingConfig
            };
        }
        
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new LanneVoTrialSequenceController();
        }
        
        protected override GeneralTaskView UseStimulusView()
        {
            return new LanneVoStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }
        
        protected override GeneralTaskResponder UseResponder()
        {
            return new LanneVoResponder();
        }
        
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new LanneVoResponseView();
        }
        
        /// <summary>
        /// As with the trial config, a timing config of another type reaches the responder config
        /// as null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new LanneVoResponderConfig
            {
                timingConfig = timingConfig as LanneVoTimingConfig
            };
        }
        
        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        /// <summary>
        /// The logging meta passes straight through from the task config.
        /// </summary>
        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }
        
        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new LanneVoTaskLogger();
        }
        
        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new LanneVoTrialLogger();
        }
        
        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new LanneVoSummaryLogger();
        }
        
        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new LanneVoAccumulator();
        }
        
        /// <summary>
        /// Returns null here. Stage builders override it to pick a dataset by key from the data
        /// source.
        /// </summary>
        protected virtual LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return null;
        }
        
        /// <summary>
        /// Returns null. The assessment builder and its subclasses set the item configurator
        /// directly in their BaseBuilder instead.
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
        /// Every call returns a new configurator instance.
        /// </summary>
        protected virtual LanneVoItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new LanneVoItemConfigurator();
        }

        /// <summary>
        /// Pairs the given dataset with the stimulus set already stored on the task config, so
        /// stimulusSet must be assigned before this call.
        /// </summary>
        protected virtual LanneVoItemConfiguratorConfig ItemConfiguratorConfig(LanneVoDataset dataset)
        {
            return new LanneVoItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
