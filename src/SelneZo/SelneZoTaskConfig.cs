/*
 * One run's settings: the data source, dataset and stimulus set that the builders attach, the
 * dataset and trial-file identifiers, the fixed trial lists, the flags of the tasks the provider
 * builds, and the timing and logging settings the task and its views read. The build compiles
 * this file into the new task too, whose trial file is a downloadable.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace SelneZo
{
    public class SelneZoTaskConfig : CoreTaskConfig, ICoreTaskLoggingMetaSource, ITaskTimingConfigSource
    {
        public SelneZoDataSource dataSource;
        public SelneZoDataset dataset;
        public SelneZoStimulusSet stimulusSet;

        public string datasetId;
        public string trialJsonFile;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPracticeTrials2;

        public bool taskOnly;
        public bool enableAssessment;
        public bool enableTutorial;
        public bool enableTutorial2;
        public bool enablePractice;
        public bool enablePractice2;
        public bool enableRemedial;
        public bool enableRemedial2;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }

        /// <summary>
        /// The task copies this onto every trial and into each response view config.
        /// </summary>
        public ITaskResponseViewKeyboardInputConfig KeyboardConfig { get; set; }
    }
}
