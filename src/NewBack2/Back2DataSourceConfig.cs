/*
 * Settings for Back2DataSource: where the trial JSON comes from, the timing to apply, and the
 * comma-separated trial index lists.
 */
using NewMuri;

namespace NewBack2 {
public class Back2DataSourceConfig : TaskPattern.ITaskDataSourceConfig {
  public DatasetSourceAssetSet datasetSourceAssetSet;
  public Back2TimingConfig timingConfig;
  public string fixedTrials;
  public string fixedPracticeTrials;
  public string datasetId;
  public string trialJsonFile;
}
}
