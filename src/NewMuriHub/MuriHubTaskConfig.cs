/*
 * Task settings shared through building and running: the builder fills dataSource, dataset and
 * stimulusSet, while fixedTrials and TimingConfig feed the data source.
 */
using NewMuri.Core;
using TaskPattern;


namespace NewMuriHub
{
// Summary:
// Concrete example of a task config
public class MuriHubTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource {

    public MuriHubDataSource dataSource;
    public MuriHubDataset dataset;
    public MuriHubStimulusSet stimulusSet;
    public string fixedTrials;
    public ICoreTaskLoggingMeta LoggingMeta { get; set; }

    public ITaskTimingConfig TimingConfig { get; set; }


}
}
