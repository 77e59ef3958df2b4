/*
 * Settings for DalbeViaDataSource: the selection algorithm and its time and trial-count limits,
 * plus where the trial JSON comes from and which fixed trials to use.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using JALVOTIA;
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaDataSourceConfig: ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm {get; set;}
        public IAlgorithimTimeConstraints TimeConstraint {get; set;}
        public bool UseTrialCount {get; set;}
        public int TrialCount {get; set;}

        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DalbeViaTimingConfig timingConfig;
        /// <summary>
        /// A comma-separated list of item indices for the default dataset. Null or empty means all
        /// loaded trials.
        /// </summary>
        public string fixedTrials;
        /// <summary>
        /// Used for both the practice and the remedial datasets.
        /// </summary>
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
