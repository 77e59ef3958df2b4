using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using NewMuri;

namespace NewDmccSternberg
{
// Places a common interface between the dataset config and working model classes.
// The DatasetClassSet is configured with an ITaskDataSourceConfig class (concrete definition of this interface)
// which defines the one way to set up a data source.
public class DmccSternbergDataSource : ITaskDataSource
{
    DmccSternbergDataSourceConfig _config;

    Dictionary<string, DmccSternbergDataset> _datasets;

    /// <summary>
    /// config must be a DmccSternbergDataSourceConfig; any other type leaves _config null and
    /// CreateDataSets throws.
    /// </summary>
    public void Configure(ITaskDataSourceConfig config) {
        _config = config as DmccSternbergDataSourceConfig;
        CreateDataSets();
    }

    /// <summary>
    /// All trial datasets come from one loader, so they share item objects, and "practice" and
    /// "remedial" get the same trials from fixedPracticeTrials.
    /// </summary>
    void CreateDataSets() {
		DmccSternbergDatasetConfigLoader loader = new DmccSternbergDatasetConfigLoader();
		string setString = _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile);
		loader.Load(null, setString);
		Debug.Log(loader);

        // The default dataset contains the trials that will be used on the assessment.
		_datasets = new Dictionary<string, DmccSternbergDataset> 
		{
            {"default", new DmccSternbergDataset().CreateTrials(_config.fixedTrials, loader).CreateEvaluator()},
            {"practice", new DmccSternbergDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator()},
            {"remedial", new DmccSternbergDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator()},
            {"tutorial", new DmccSternbergDataset().CreateZeroTrials().CreateEvaluator() },
        };

        // Timing is copied from config onto every item; a shared item just gets the same values
        // again. "tutorial" has no trials to time.
        ApplyTiming(_datasets["default"]);
        ApplyTiming(_datasets["practice"]);
        ApplyTiming(_datasets["remedial"]);
    }

    void ApplyTiming(DmccSternbergDataset dataset) {
        foreach(DmccSternbergDatasetItem item in dataset.Trials) {
            item.list1Duration = _config.timingConfig.list1Duration;
            item.list2Duration = _config.timingConfig.list2Duration;
            item.delay = _config.timingConfig.delay;
            item.probeDuration = _config.timingConfig.probeDuration;
            item.iti = _config.timingConfig.iti;
        }
    }

    // Note: we provide the correct type here so that tasks and controllers need not do any casting
    public virtual DmccSternbergDataset DatasetWithKey(string key) {
        // An unknown key logs an error and returns null, so callers must check the result.
        if (!_datasets.ContainsKey(key)) {
            Debug.LogError($"[DmccSternbergDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
            return null;
        }
        return _datasets[key];
    }
}

}  // end namespace
