/*
 * Settings bag the provider fills from the task config and the view elements. The data source
 * reads the asset set, ids, fixed index strings and selection settings during Configure.
 */
using JALVOTIA;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;

namespace LanneVo
{
    public class LanneVoDataSourceConfig : TaskPattern.ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public LanneVoTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
