/*
 * Supplies every part of a Stroop-squared task to the shared builder through factory overrides:
 * task, views, trial, sequence controller, responder, loggers and accumulator, each a new instance
 * per call. The base wiring sets an infinite sequence algorithm. It returns null for the dataset,
 * the item configurator and its config, so the stage subclasses pick a dataset key and attach the
 * configurator themselves. TaskConfig, ViewElements and DataSource are cast with as, so a value of
 * the wrong type shows up later as a null reference rather than a cast error.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;
using CoreSequence;
using Stimuli;

#nullable enable
namespace NewVelveTor
{
    ///
    /// Base builder for the convenience of creating the builders for specific task version.
    /// Please find the subclasses of this class for specific task version
    ///
    public class VelveTorBaseTaskBuilder: CoreTaskBuilder
    {
        /// <summary>
        /// Each property casts on every read, so it reflects whatever the builder holds at the time
        /// it is read.
        /// </summary>
        protected VelveTorTaskConfig _taskConfig => TaskConfig as VelveTorTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected VelveTorDataSource _dataSource => DataSource as VelveTorDataSource;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder cgb = base.BaseBuilder();
            // Every stage starts with this algorithm. The practice builder later adds an algorithm
            // config sized to its dataset.
            cgb.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return cgb;
        }

        protected override GeneralTask UseTask()
        {
            return new VelveTorTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new VelveTorTaskView();
        }

        /// <summary>
        /// includeProgess defaults to false, so callers that pass nothing get a view config without
        /// progress.
        /// </summary>
        protected virtual VelveTorTaskViewConfig UseTaskViewConfig(bool includeProgess = false){
            return new VelveTorTaskViewConfig(){includeProgess=includeProgess};
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            VelveTorTaskTrial trial = new VelveTorTaskTrial();
            // Passes the compressed config from the task config to each new trial.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);            

            return trial;
        }

        protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig? timingConfig = null)
        {
            // The as cast leaves timingConfig null when the supplied timing is not a
            // VelveTorTimingConfig, and the same holds for the responder config
            // below.
            return new VelveTorTaskTrialConfig()
            {
                timingConfig = timingConfig as VelveTorTimingConfig,
            };
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new VelveTorTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new VelveTorStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }


        protected override GeneralTaskResponder UseResponder()
        {
            return new VelveTorResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new VelveTorResponseView();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig? timingConfig = null){
            return new VelveTorResponderConfig(){
                timingConfig = timingConfig as VelveTorTimingConfig
            };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        /// <summary>
        /// Logging meta comes straight from the task config rather than being built here.
        /// </summary>
        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new VelveTorTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new VelveTorTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new VelveTorSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new VelveTorAccumulator();
        }


        // Configure the data set for specific task version
        // Return null if this task does not require dataset
        protected virtual VelveTorDataset? UseDataset(VelveTorDataSource dataSource){
            // The base returns no dataset. Each stage builder overrides this with a key such as
            // default, practice, remedial or tutorial.
            return null;
        }

        /// <summary>
        /// Null here. Stage builders set the item configurator directly on the shared builder using
        /// ItemConfiguratorWithKey.
        /// </summary>
        protected override ITaskItemConfigurator? UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig? UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        ///
        /// Configure TaskItemConfigurator
        protected virtual VelveTorItemConfigurator ItemConfiguratorWithKey(string stimTypeKey){
            // The key is ignored here, so every key gives the same configurator.
            return new VelveTorItemConfigurator();
        }

        ///
        /// Configure ITaskItemConfiguratorConfig
        protected virtual VelveTorItemConfiguratorConfig ItemConfiguratorConfig(VelveTorDataset? dataset){
            // Reads stimulusSet from the task config, so it must be called after that field is
            // set.
            return new VelveTorItemConfiguratorConfig(){
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }

    }
}
