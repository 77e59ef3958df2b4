/*
 * Settings for one run of the new cue-probe task: the dataset and its trial file, which stages to
 * build, the fixed trial picks of the assessment and the two practice rounds, and the timing and
 * logging meta that the task hands to its trials and loggers. The stage builders write the data
 * source, dataset and stimulus set into their copy.
 */
using Downloadable;
using NewJalvotia.Core;
using TaskPattern;

namespace NewDmccAxCpt
{
    public class DmccAxCptTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;
        public DmccAxCptDataSource dataSource;
        public DmccAxCptDataset dataset;
        public DmccAxCptStimulusSet stimulusSet;

        public bool taskOnly;
        public bool enableNewTutorial;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableTutorial2;
        public bool enablePractice2;
        public bool enableRemedial2;
        public bool enableAssessment;

        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPracticeTrials2;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
