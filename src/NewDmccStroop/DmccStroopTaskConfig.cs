/*
 * Settings for one run of the new colour-word task, which NewDmccStroopTaskModePanel fills from
 * its stage: the dataset and its trial file, a downloadable here, which phases to build, the fixed
 * trial picks, the selection of the assessment's trials, and the timing and logging meta that the
 * task reads. The builders write the data source, dataset and stimulus set into their copy.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using Downloadable;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;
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
