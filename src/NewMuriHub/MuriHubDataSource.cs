/*
 * Builds and serves the datasets for a task, and Configure must be called first. Configure parses
 * the "default" text asset through MuriHubDatasetConfigLoader and builds one "default" dataset
 * that honours fixedTrials. It then attaches an evaluator and overwrites every trial's timing
 * fields from the timing config. DatasetWithKey looks datasets up afterwards; for an unknown key
 * it logs an error and returns null.
 */
using TaskPattern;
using NewMuri.Core;
using NewMuri;
using System.Collections.Generic;
using UnityEngine;
using LightJson;

namespace NewMuriHub
{
// Summary:
// Example specific data source implementation
public class MuriHubDataSource: ITaskDataSource
{
    private MuriHubDataSourceConfig _config;
    private Dictionary<string, MuriHubDataset> _datasets;

    public void Configure(ITaskDataSourceConfig config) {
        _config = config as MuriHubDataSourceConfig;
        CreateDataSets();
    }

    private void CreateDataSets() {
        // Load's result is cast back to the concrete loader so CreateTrials can read its parsed
        // Items.
        var configLoader = (new MuriHubDatasetConfigLoader()).Load(_config.datasetSourceAssetSet.GetTextAsset("default"));
        _datasets = new Dictionary<string, MuriHubDataset>();
        _datasets.Add("default", new MuriHubDataset().CreateTrials(_config.fixedTrials, (MuriHubDatasetConfigLoader)configLoader).CreateEvaluator());

        ApplyTiming(_datasets["default"]);
    }

    private void ApplyTiming( MuriHubDataset dataset ) {

        foreach( MuriHubDatasetItem datasetItem in dataset.Trials ) {

            datasetItem.itiDurationSec  = _config.timingConfig.itiDurationSec;
            datasetItem.stimDisplayTime = _config.timingConfig.stimDisplayTime;
            datasetItem.trialTimoutTime = _config.timingConfig.trialTimoutTime;
        }
    }

    public virtual MuriHubDataset DatasetWithKey(string key)
    {
        if (!_datasets.ContainsKey(key))
        {
            Debug.LogError($"[MuriHubDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
            return null;
        }

        return _datasets[key];
    }



}
}
