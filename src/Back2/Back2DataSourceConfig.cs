/*
 * Inputs the Back2 data source needs to load and build its datasets.
 */
using TaskPattern;

namespace Back2
{
	public class Back2DataSourceConfig : ITaskDataSourceConfig
	{
		public JALVOTIA.DatasetSourceAssetSet datasetSourceAssetSet;
		public Back2TimingConfig timingConfig;
		public string fixedTrials;
		public string fixedPracticeTrials;
		public string datasetId;
		public string trialJsonFile;
	}
}
