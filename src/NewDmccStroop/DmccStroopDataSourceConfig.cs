/*
 * Carries everything the data source needs to build its datasets: selection and time limits for
 * the scored set, where to read the trial JSON, per-trial timing, and the fixed index lists.
 */
using TaskPattern;
using NewMuri;
using Algorithm;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using Downloadable;

namespace NewDmccStroop
{
    public class DmccStroopDataSourceConfig : ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }

        public string datasetId;

        public DownloadableJsonFile trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccStroopTimingConfig timingConfig;

        /// <summary>
        /// Comma-separated trial indices; null or empty means all loaded trials are used.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
    }
}
