/*
 * Settings for one DMCC Stroop run, which DmccStroopTaskModePanel fills from its stage or from the
 * MURI hub's Stroop fields: the dataset and its trial file, which phases to build, the fixed trial
 * picks, the selection of the assessment's trials, and the timing and logging meta that the task
 * reads. The builders write the data source, dataset and stimulus set into their copy.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccStroop
{
    public class DmccStroopTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        /// <summary>
        /// The name of the data file and the key of the assessment's dataset. The hub's stage sets
        /// none, so it starts as the default one.
        /// </summary>
        public string datasetId = "default";
        public string trialJsonFile;
        public DmccStroopDataSource dataSource;
        public DmccStroopDataset dataset;
        public DmccStroopStimulusSet stimulusSet;

        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public bool isLinearLayout;
        public bool showKeyLabels;

        public string fixedTrials;
        public string fixedPracticeTrials;

        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
