/*
 * Inputs MuriHubDataSource needs: dataset text assets, timing applied to every trial, and an
 * optional fixed index list.
 */
using NewMuri;
using TaskPattern;

namespace NewMuriHub
{
// Summary:
// Configuration of example data source
public class MuriHubDataSourceConfig: ITaskDataSourceConfig
{
    public DatasetSourceAssetSet datasetSourceAssetSet;
    public MuriHubTimingConfig timingConfig;
    public string fixedTrials;
}
}
