/*
 * Carries what the data source needs: the selector and constraints for the main dataset, the JSON
 * location and asset set, timing values, and comma-separated index lists for the main and the
 * practice and remedial trials.
 */
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using JALVOTIA;

namespace DmccStroop
{
    public class DmccStroopDataSourceConfig : TaskPattern.ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public Algorithm.AlgorithmTimeConstraints.IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public string datasetId;
        public string trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccStroopTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;

    }
}
