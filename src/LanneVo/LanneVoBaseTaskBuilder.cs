/*
 * Factory methods the core builder calls to create each part of a run: task, views, trial,
 * responder, loggers, accumulator and configurator. Most of them return a new object on each call,
 * so runs do not share these parts. Here UseDataset, UseItemConfigurator and
 * UseTaskItemConfiguratorConfig return null. The configurator instead comes from
 * ItemConfiguratorWithKey and ItemConfiguratorConfig, which
 * LanneVoAssessmentTaskBuilder.BaseBuilder calls.
 */
using UnityEngine;

using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using Algorithm.ItemSelector;

namespace LanneVo
{
    public class LanneVoBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// Typed views of the base TaskConfig, ViewElements and DataSource; each as cast gives null
        /// for another type.
        /// </summary>
        protected LanneVoTaskConfig _taskConfig 
                {
                    get { return TaskConfig as LanneVoTaskConfig; }
                }
        protected CoreTaskControllerViewElements _viewElements 
                {
                    get { return ViewElements as CoreTaskControllerViewElements; }
                }

        protected LanneVoDataSource _dataSource
                {
                    get { return DataSource as LanneVoDataSource; }
                }
        
        /// <summary>
        /// Every builder derived from this one starts from the infinite sequence algorithm.
        /// LanneVoPracticeTaskBuilder later adds an algorithm config sized to its dataset.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }
        
        protected override GeneralTask UseTask()
        {
            return new LanneVoTask();
        }

        protected override GeneralTaskView UseTaskView() 
        {
            return new LanneVoTaskView();
        }

        /// <summary>
        /// Progress display stays off unless the caller passes true.
        /// </summary>
        protected virtual LanneVoTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new LanneVoTaskViewConfig(){includeProgess = includeProgess};
        }

        /// <summary>
        /// The stimulus and response elements returned below are children of this same TaskElements
        /// object.
        /// </summary>
        protected override ITaskViewElements UseTaskViewElements() {
            return _viewElements.TaskElements;
        }

        /// <summary>
        /// Each trial is given the task config's compressed config when it is created.
        /// </summary>
        protected override GeneralTaskTrial UseTrial()
        {
            LanneVoTaskTrial trial = new LanneVoTaskTrial();
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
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
        /// Because this is an as cast, a timing config that is not a LanneVoTimingConfig leaves the
        /// responder with null timing.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new LanneVoResponderConfig(){timingConfig = timingConfig as LanneVoTimingConfig};
        }

        protected override ITaskViewElements UseResponseViewElements() {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        /// <summary>
        /// Wraps the given keyboard input. Anything that is not a
        /// NewGeneralTaskResponseKeyboardInput becomes a null keyboardInputObject.
        /// </summary>
        protected override ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null)
        {
            return new NewGeneralTaskResponseKeyboardInputConfig()
            {
                keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput
            };
        }
        /// <summary>
        /// The logging meta is not created here; it is read from the task config.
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
        /// Returns null here; each concrete builder overrides it to choose its dataset key.
        /// </summary>
        protected virtual LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return null;
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        /// <summary>
        /// The key is not read, and every call returns a new LanneVoItemConfigurator.
        /// </summary>
        protected virtual LanneVoItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new LanneVoItemConfigurator();
        }

        /// <summary>
        /// Pairs the chosen dataset with the stimulus set already stored in the task config, so the
        /// stimulus set must be set first, as LanneVoAssessmentTaskBuilder.BaseBuilder does.
        /// </summary>
        protected virtual LanneVoItemConfiguratorConfig ItemConfiguratorConfig(LanneVoDataset dataset)
        {
            return new LanneVoItemConfiguratorConfig() 
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }
    }
}
