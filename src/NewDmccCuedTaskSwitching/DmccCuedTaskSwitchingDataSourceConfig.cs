using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// The fixed* fields are comma-separated zero-based indexes into the loaded trials. Null or
    /// empty means use every trial.
    /// </summary>
    public class DmccCuedTaskSwitchingDataSourceConfig : ITaskDataSourceConfig
    {
        public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
        public string fixedTrials;      // if present, these are fixed dataset indexes (ie, 1,4,10)
        public string fixedPracticeTrials;      // if present, these are fixed dataset indexes (ie, 1,4,10)
        public string fixedPracticeTrials2;      // if present, these are fixed dataset indexes (ie, 1,4,10)
        public string fixedPracticeTrials3;      // if present, these are fixed dataset indexes (ie, 1,4,10)
        /// <summary>
        /// Together with trialJsonFile, this picks the JSON text from the asset set.
        /// </summary>
        public string datasetId;
        public string trialJsonFile;
    }
}
