/*
 * Task settings shared by the provider, the builder and the task. The builder fills dataSource,
 * dataset and stimulusSet, while fixedTrials is passed to the data source.
 */
using TaskPattern;
using JALVOTIA.Core;

namespace MuriHub
{

  public class MuriHubTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
  {
    public MuriHubDataSource dataSource;
    public MuriHubDataset dataset;
    public MuriHubStimulusSet stimulusSet;
    public string fixedTrials;
    public ICoreTaskLoggingMeta LoggingMeta { get; set; }
    public ITaskTimingConfig TimingConfig { get; set; }
  }

}
