/*
 * Turns one trial JSON text into the named datasets the builders ask for. Configure must run
 * first: it stores the config and parses the JSON once. It then builds one dataset per key from
 * that shared loader and sets each trial's ITI from the timing config. DatasetWithKey logs an
 * error and returns null for an unknown key.
 */
using System.Collections.Generic;
using Downloadable;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewSelneZo {
    public class SelneZoDataSource : ITaskDataSource {
        SelneZoDataSourceConfig _config;
        Dictionary<string, SelneZoDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config) {
            _config = config as SelneZoDataSourceConfig;
            CreateDataSets();
        }
      
        void CreateDataSets() {
            var datasetConfigJson = _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath);
            var datasetConfigLoader = new SelneZoDatasetConfigLoader().Load(null, datasetConfigJson) as SelneZoDatasetConfigLoader;
            _datasets = new Dictionary<string, SelneZoDataset>();
            // Dictionary.Add throws ArgumentException if datasetId equals one of the fixed keys
            // below, such as "practice".
            _datasets.Add(_config.datasetId, new SelneZoDataset().CreateTrials(_config.fixedTrials, datasetConfigLoader).CreateEvaluator());
            _datasets.Add("practice", new SelneZoDataset().CreateTrials(_config.fixedPracticeTrials, datasetConfigLoader).CreateEvaluator());
            // Remedial uses the same fixedPracticeTrials selection as practice, just as remedial2
            // shares fixedPractice2Trials with practice2.
            _datasets.Add("remedial", new SelneZoDataset().CreateTrials(_config.fixedPracticeTrials, datasetConfigLoader).CreateEvaluator());
            _datasets.Add("practice2", new SelneZoDataset().CreateTrials(_config.fixedPractice2Trials, datasetConfigLoader).CreateEvaluator());
            _datasets.Add("remedial2", new SelneZoDataset().CreateTrials(_config.fixedPractice2Trials, datasetConfigLoader).CreateEvaluator());
            // The tutorial dataset always has zero trials and gets no timing pass.
            _datasets.Add("tutorial", new SelneZoDataset().CreateZeroTrials().CreateEvaluator());

            ApplyTiming(_datasets[_config.datasetId]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
        }

        /// <summary>
        /// Replaces the 0.25 that the loader writes into every item with the configured value;
        /// datasets that share items simply write the same value again.
        /// </summary>
        void ApplyTiming(SelneZoDataset dataset) {
            foreach (var item in dataset.Trials) {
                item.itiDuration = _config.timingConfig.itiDuration;
            }
        }

        public virtual SelneZoDataset DatasetWithKey(string key) {
            if (! _datasets.ContainsKey(key)) {
                Debug.LogError($"[SelneZoDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }
            return _datasets[key];
        }
    }

    public class SelneZoDataSourceConfig : ITaskDataSourceConfig {
        public string datasetId;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public SelneZoTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
        public DownloadableJsonFile trialJsonFile;
    }
}
