/*
 * Parses the trial JSON once and builds every named dataset the AX-CPT stages draw from: the
 * scored set under the configured datasetId, plus "practice", "remedial", "practice2", "remedial2"
 * and an empty "tutorial" set. Configure must run before DatasetWithKey, because the dictionary is
 * only created there. The configured timing is then copied onto every trial item.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using MuriHub;
using JALVOTIA;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptDataSource : TaskPattern.ITaskDataSource
    {
        private DmccAxCptDataSourceConfig _config;
        private Dictionary<string, DmccAxCptDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccAxCptDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // All datasets are built from this one parse, so they hold the same item objects; a
            // trial picked for several lists is one shared instance.
            DatasetConfigLoader loader = new DmccAxCptDatasetConfigLoader()
                .Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, DmccAxCptDataset>();
            // datasetId must differ from the fixed keys added below, because Dictionary.Add throws
            // on a duplicate key.
            _datasets.Add(_config.datasetId, new DmccAxCptDataset().CreateTrials(_config.fixedTrials, (DmccAxCptDatasetConfigLoader)loader).CreateEvaluator());       // this will be the key for the assessment trials
            _datasets.Add("practice", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, (DmccAxCptDatasetConfigLoader)loader).CreateEvaluator());
            // The remedial sets are built from the practice selections, so each remedial round
            // replays the trials of its practice round.
            _datasets.Add("remedial", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, (DmccAxCptDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("practice2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, (DmccAxCptDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("remedial2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, (DmccAxCptDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("tutorial", new DmccAxCptDataset().CreateZeroTrials().CreateEvaluator());
            
            // Durations and timeouts come from the config, not from the JSON, so every item gets
            // the same values. The tutorial set has no trials, so there is nothing in it to time.
            ApplyTiming(_datasets[_config.datasetId]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
        }

        private void ApplyTiming(DmccAxCptDataset dataset)
        {
            foreach (DmccAxCptDatasetItem item in dataset.Trials)
            {
                item.cueDuration = _config.timingConfig.cueDuration;
                item.delayDuration = _config.timingConfig.delayDuration;
                item.borderDuration = _config.timingConfig.borderDuration;
                item.probeDuration = _config.timingConfig.probeDuration;
                item.itiDuration = _config.timingConfig.itiDuration;
                item.response1Timeout = _config.timingConfig.response1Timeout;
                item.response2Timeout = _config.timingConfig.response2Timeout;
            }
        }

        public virtual DmccAxCptDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                // An unknown key is logged and yields null, so callers must check the result
                // before they read Trials.
                Debug.LogError("[DmccAxCptDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }
    }

    public class DmccAxCptDataSourceConfig : TaskPattern.ITaskDataSourceConfig
    {
        /// <summary>
        /// Serves both as the dictionary key of the scored dataset and as the selector of the JSON
        /// text inside the asset set.
        /// </summary>
        public string datasetId;
        public string trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccAxCptTimingConfig timingConfig;
        /// <summary>
        /// Comma-separated item indices. An empty value means every parsed item is used, in file
        /// order.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;

    }
}
