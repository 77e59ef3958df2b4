/*
 * Loads the trial JSON once and builds four keyed datasets from it. "default" uses the fixed
 * assessment list, "practice" and "remedial" both use the fixed practice list, and "tutorial" is
 * empty. The configured timing is then written onto every trial. Configure must run before
 * DatasetWithKey, which builders call to get their phase's data.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace Back2
{
  public class Back2DataSource : ITaskDataSource
  {
		private Back2DataSourceConfig _config;
		private Dictionary<string, Back2Dataset> _datasets;

    public void Configure(ITaskDataSourceConfig config)
    {
      _config = config as Back2DataSourceConfig;

      CreateDataSets();
    }

    private void CreateDataSets()
    {
      // The JSON text is chosen by dataset id and trial file from the asset set.
      var loader = (Back2DatasetConfigLoader)new Back2DatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

      _datasets = new Dictionary<string, Back2Dataset>();
      _datasets.Add("default", new Back2Dataset().CreateTrials(_config.fixedTrials, loader).CreateEvaluator());
      _datasets.Add("practice", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator());
      // The same practice list as "practice", so both datasets hold the same items.
      _datasets.Add("remedial", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator());
      _datasets.Add("tutorial", new Back2Dataset().CreateZeroTrials());

      // The tutorial is skipped because it has no trials.
      ApplyTiming(_datasets["default"]);
      ApplyTiming(_datasets["practice"]);
      ApplyTiming(_datasets["remedial"]);
    }

    /// <summary>
    /// Items are shared objects, so an item in several datasets is simply written again with the
    /// same values.
    /// </summary>
    private void ApplyTiming(Back2Dataset dataset)
    {
      foreach (var datasetItem in dataset.Trials)
      {
      datasetItem.itiDurationSec = _config.timingConfig.itiDurationSec;
      datasetItem.stimDisplayTime = _config.timingConfig.stimDisplayTime;
      datasetItem.trialTimoutTime = _config.timingConfig.trialTimoutTime;
      datasetItem.noResponseRequiredTimeoutTime = _config.timingConfig.noResponseRequiredTimeoutTime;
      }
    }

    /// <summary>
    /// An unknown key logs an error and returns null instead of throwing.
    /// </summary>
    public virtual Back2Dataset DatasetWithKey(string key)
    {
			if (!_datasets.ContainsKey(key))
			{
				Debug.LogError($"[Back2DataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
				return null;
			}

    	return _datasets[key];
    }


  }
}
