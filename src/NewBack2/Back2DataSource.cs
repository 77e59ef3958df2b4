/*
 * Loads the Back2 trial list from JSON once, at configuration, and builds four named datasets from
 * it: default from fixedTrials, practice and remedial both from fixedPracticeTrials, and an empty
 * tutorial set. The first three get an evaluator and have their per-item timing overwritten from
 * the configured timing. Builders fetch a set by key through DatasetWithKey.
 */
using System;
using System.Collections.Generic;
using MuriDSDatasetConfigLoader = NewMuri.DatasetConfigLoader;
using UnityEngine;

namespace NewBack2 {
public class Back2DataSource : TaskPattern.ITaskDataSource {
  private Back2DataSourceConfig _config;
  private Dictionary<String, Back2Dataset> _datasets;

  public void Configure(TaskPattern.ITaskDataSourceConfig config) {
    _config = config as Back2DataSourceConfig;
    CreateDataSets();
  }

  private void CreateDataSets() {
    // The casts below require Load to return a Back2DatasetConfigLoader; otherwise they throw
    // InvalidCastException.
    MuriDSDatasetConfigLoader loader = new Back2DatasetConfigLoader().Load(
        null,
        _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
    _datasets = new Dictionary<string, Back2Dataset>();
    _datasets.Add("default",
                  new Back2Dataset()
                      .CreateTrials(_config.fixedTrials, (Back2DatasetConfigLoader)loader)
                      .CreateEvaluator());
    _datasets.Add("practice",
                  new Back2Dataset()
                      .CreateTrials(_config.fixedPracticeTrials, (Back2DatasetConfigLoader)loader)
                      .CreateEvaluator());
    _datasets.Add("remedial",
                  new Back2Dataset()
                      .CreateTrials(_config.fixedPracticeTrials, (Back2DatasetConfigLoader)loader)
                      .CreateEvaluator());
    _datasets.Add("tutorial", new Back2Dataset().CreateZeroTrials());

    ApplyTiming(_datasets["default"]);
    ApplyTiming(_datasets["practice"]);
    ApplyTiming(_datasets["remedial"]);
  }

  /// <summary>
  /// Datasets can hold the same item objects from the loader, so these writes reach every dataset
  /// that shares them; tutorial is skipped because it has no trials.
  /// </summary>
  private void ApplyTiming(Back2Dataset dataset) {
    foreach (Back2DatasetItem item in dataset.Trials) {
      item.itiDurationSec = _config.timingConfig.itiDuration;
      item.stimDisplayTime = _config.timingConfig.stimDisplayTime;
      item.responseTimoutTime = _config.timingConfig.responseTimeOutTime;
      item.noResponseRequiredTimeoutTime = _config.timingConfig.noResponseRequiredTimeOutTime;
    }
  }

  public virtual Back2Dataset DatasetWithKey(String key) {
    if (!_datasets.ContainsKey(key)) {
      Debug.LogError($"[Back2DataSource] DatasetWithKey - ERROR: invalid key: {key}{'\n'}");
      return null;
    }
    return _datasets[key];
  }
}
}
