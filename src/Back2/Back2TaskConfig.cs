/*
 * Settings for one 2-back run, which its panel fills from the task's own stage or from the MURI
 * hub stage's Back2 fields: the phases to build, the fixed trial lists, the dataset and its trial
 * file, and the timing and logging meta (the old panel's own settings are beside its timing
 * config). The builders write the data source, dataset and stimulus set into their copy. The build
 * copies this file into NewBack2.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace Back2
{
  public partial class Back2TaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
  {
    public Back2DataSource dataSource;
    public Back2Dataset dataset;
    public Back2StimulusSet stimulusSet;
    public bool taskOnly;
    public bool enableTutorial;
    public bool enablePractice;
    public bool enableRemedial;
    public string fixedTrials;
    public string fixedPracticeTrials;
    public string datasetId;
    public string trialJsonFile;
    public ICoreTaskLoggingMeta LoggingMeta { get; set; }
    public ITaskTimingConfig TimingConfig { get; set; }
  }
}
