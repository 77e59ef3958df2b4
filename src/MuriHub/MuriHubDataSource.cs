/*
 * Parses the "default" text asset of the configured asset set into one dataset, stored under the
 * key "default", and then copies the timing config onto each of its trials. Configure has to run
 * before DatasetWithKey, because it fills the dictionary that DatasetWithKey reads.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace MuriHub
{

  public class MuriHubDataSource : ITaskDataSource
  {
    private MuriHubDataSourceConfig _config;
    private Dictionary<string, MuriHubDataset> _datasets;

    public void Configure(ITaskDataSourceConfig config)
    {
      _config = config as MuriHubDataSourceConfig;
      CreateDataSets();
    }

    private void CreateDataSets()
    {
      var datasetLoader = new MuriHubDatasetConfigLoader().Load(_config.datasetSourceAssetSet.GetTextAsset("default"));
      _datasets = new Dictionary<string, MuriHubDataset>();
      // The cast matters because MuriHubDatasetConfigLoader hides the base Items with its own
      // typed list, which is only visible through the derived type.
      _datasets.Add("default", new MuriHubDataset().CreateTrials(_config.fixedTrials, datasetLoader as MuriHubDatasetConfigLoader).CreateEvaluator());
      ApplyTiming(_datasets["default"]);
    }

    private void ApplyTiming(MuriHubDataset dataset)
    {
      foreach (var trial in dataset.Trials)
      {
        // These lines overwrite the per-item defaults of 1, 2 and 10 seconds with the timing
        // config's values.
        trial.itiDurationSec = _config.timingConfig.itiDurationSec;
        trial.stimDisplayTime = _config.timingConfig.stimDisplayTime;
        trial.trialTimoutTime = _config.timingConfig.trialTimoutTime;
      }
    }

    public virtual MuriHubDataset DatasetWithKey(string key)
    {
      if (!_datasets.ContainsKey(key))
      {
        // An unknown key is logged and returns null rather than throwing.
        Debug.LogError("[MuriHubDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
        return null;
      }
      return _datasets[key];
    }
  }

}
