/*
 * Base builder for the flanker task parts. It fills CoreTaskBuilder's hook methods with the
 * flanker task, views, responder, loggers and accumulator, and it sets an infinite sequence
 * algorithm. The typed properties cast the untyped TaskConfig, ViewElements and DataSource with
 * as. Each stage builder derived from this one picks its own dataset and item configurator.
 */
using BGC.Audio;
using Difference.Scripting;
using EFMat;
using JALVOTIA.Core;
using Mapper;
using Scripting.Builders;
using Stimuli;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaBaseTaskBuilder: CoreTaskBuilder
    {

        /// <summary>
        /// Null when TaskConfig is not a DalbeViaTaskConfig, because the cast uses as.
        /// </summary>
        protected DalbeViaTaskConfig _taskConfig {
            get {
                return TaskConfig as DalbeViaTaskConfig;
            }
        }

        protected CoreTaskControllerViewElements _viewElements{
            get {
                return ViewElements as CoreTaskControllerViewElements;
            }
        }

        protected DalbeViaDataSource _dataSource {
            get {
                return DataSource as DalbeViaDataSource;
            }
        }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // Infinite sequence is the default here. The practice builder later sets an algorithm
            // config sized to its dataset.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DalbeViaTask();
        }

        protected override TaskPattern.GeneralTaskView UseTaskView()
        {
            return new DalbeViaTaskView();
        }

        /// <summary>
        /// Progress display is off unless a caller asks for it.
        /// </summary>
        protected virtual DalbeViaTaskViewConfig UseTaskViewConfig(bool includeProgess = false) {
            return new DalbeViaTaskViewConfig {
                includeProgess = includeProgess,
            };
        }

        protected override TaskPattern.ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override TaskPattern.GeneralTaskTrial UseTrial() {
            DalbeViaTaskTrial trial = new DalbeViaTaskTrial();
            // Each trial receives the compressed config held in the task config.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
        }

        // Stimulus view
        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new DalbeViaStimulusView();
        }

        protected override TaskPattern.ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(TaskPattern.ITaskResponseViewKeyboardInputConfig keyboardConfig = null) {
            // Yields a config with a null keyboardInputObject when the passed config is not a
            // NewGeneralTaskResponseKeyboardInput.
            return new NewGeneralTaskResponseKeyboardInputConfig {
                keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput,
            };
        }

        protected override TaskPattern.ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        // Responder
        protected override TaskPattern.GeneralTaskResponder UseResponder()
        {
            return new DalbeViaResponder();
        }

        // Response View
        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new DalbeViaResponseView();
        }

        protected override TaskPattern.GeneralTaskResponderConfig UseResponderConfig(TaskPattern.ITaskTimingConfig timingConfig = null)
        {
            // timingConfig is null when the supplied timing config is null or of another type.
            return new DalbeViaResponderConfig {
                timingConfig = timingConfig as DalbeViaTimingConfig,
            };
        }

        protected override TaskPattern.ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }


        // Logging
        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            // The logging metadata comes straight from the task config.
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger() {
            return new DalbeViaTaskLogger();
        }

        protected override TaskPattern.GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DalbeViaTrialLogger();
        }

        protected override TaskPattern.GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DalbeViaSummaryLogger();
        }

        protected override TaskPattern.GeneralTaskAccumulator UseAccumulator()
        {
            return new DalbeViaAccumulator();
        }

        protected virtual DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            // Returns null here. Each stage builder overrides this to fetch its dataset by key
            // from the shared data source.
            return null;
        }

        protected override TaskPattern.ITaskItemConfigurator UseItemConfigurator()
        {
            // Null at this level. The stage builders set the configurator and its config directly
            // on the builder in BaseBuilder instead.
            return null;
        }

        protected override TaskPattern.ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        protected virtual DalbeViaItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // Returns a new configurator on every call.
            return new DalbeViaItemConfigurator();
        }

       protected virtual DalbeViaItemConfiguratorConfig ItemConfiguratorConfig(DalbeViaDataset dataset)
        {
            // Reads _taskConfig.stimulusSet, so the stimulus set must be assigned before this is
            // called, as the assessment builder does.
            return new DalbeViaItemConfiguratorConfig {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }

    }
}
