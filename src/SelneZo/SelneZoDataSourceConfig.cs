/*
 * Inputs for SelneZoDataSource: dataset key, JSON asset set and file, timing, and comma-separated
 * lists of fixed trial indices.
 */
using JALVOTIA;
using TaskPattern;
using UnityEngine;
using UnityEngine.Playables;

namespace SelneZo {
    public class SelneZoDataSourceConfig : ITaskDataSourceConfig {
        public string datasetId;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public SelneZoTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
        public string trialJsonFile;

    }
}
