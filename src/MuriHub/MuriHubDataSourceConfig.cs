/*
 * Carries what the data source needs: the dataset asset set, the timing values and the fixed trial
 * index list.
 */
using TaskPattern;

namespace MuriHub
{

  public class MuriHubDataSourceConfig : ITaskDataSourceConfig
  {
    public JALVOTIA.DatasetSourceAssetSet datasetSourceAssetSet;
    public MuriHubTimingConfig timingConfig;
    public string fixedTrials;
  }
}
