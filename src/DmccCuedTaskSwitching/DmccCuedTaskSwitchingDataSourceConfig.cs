using JALVOTIA;
using TaskPattern;

namespace DmccCuedTaskSwitching {
	/**
		Delegated to by GeneralTaskDataSource. Used to configure the data source.
	*/
	public class DmccCuedTaskSwitchingDataSourceConfig: ITaskDataSourceConfig
	{	
		public DatasetSourceAssetSet datasetSourceAssetSet;	//external json list of stimuli
		public DmccCuedTaskSwitchingTimingConfig timingConfig;

		/// <summary>
		/// Comma-separated indices into the JSON trial list, for example "0,2,5". A null or empty
		/// value uses the whole list.
		/// </summary>
		public string fixedTrials;
		public string fixedPracticeTrials;
		public string fixedPracticeTrials2;
		public string fixedPracticeTrials3;

		public string datasetId;
		public string trialJsonFile;

	}
}
