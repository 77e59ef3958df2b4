/*
 * Loads the task's trial JSON once and builds a fixed set of named datasets from it. Configure
 * stores the config and builds every dataset right away, so it must run before DatasetWithKey.
 * Each dataset takes its items either from a comma-separated index list or, when that list is
 * empty, from the whole loaded list, and then gets its own evaluator. Every dataset except the
 * tutorial then receives the configured durations.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using NewMuri;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDataSource : ITaskDataSource
    {
        DmccCuedTaskSwitchingDataSourceConfig _config;
        Dictionary<string, DmccCuedTaskSwitchingDataset> _datasets;

        public void Configure(
            ITaskDataSourceConfig config)
        {
            _config = config as DmccCuedTaskSwitchingDataSourceConfig;
            CreateDataSets();
        }

        void CreateDataSets()
        {
            // Every dataset is built from this one loader result, so all datasets hold the same
            // item objects rather than copies.
            var jsonConfig = (DmccCuedTaskSwitchingDatasetConfigLoader)new DmccCuedTaskSwitchingDatasetConfigLoader().Load(null, 
                                        _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

            _datasets = new Dictionary<string, DmccCuedTaskSwitchingDataset>();

            _datasets.Add("default", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedTrials, jsonConfig).CreateEvaluator());
            _datasets.Add("practice", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, jsonConfig).CreateEvaluator());
            _datasets.Add("practice2", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, jsonConfig).CreateEvaluator());
            _datasets.Add("practice3", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, jsonConfig).CreateEvaluator());
            // The remedial sets reuse the practice index lists. They get the same trials as their
            // practice counterparts, but in separate dataset objects.
            _datasets.Add("remedial", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, jsonConfig).CreateEvaluator());
            _datasets.Add("remedial2", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, jsonConfig).CreateEvaluator());
            _datasets.Add("remedial3", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, jsonConfig).CreateEvaluator());
            // The tutorial dataset has no trials, which is why it is left out of the timing pass
            // below.
            _datasets.Add("tutorial", new DmccCuedTaskSwitchingDataset().CreateZeroTrials().CreateEvaluator());

            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
            ApplyTiming(_datasets["practice3"]);
            ApplyTiming(_datasets["remedial3"]);
        }

        /// <summary>
        /// Writes the five durations onto each item in place. Items are shared across datasets, so
        /// every dataset that holds an item sees the same values.
        /// </summary>
        void ApplyTiming(DmccCuedTaskSwitchingDataset dataset)
        {
            foreach(var trial in dataset.Trials)
            {
                trial.cueDuration = _config.timingConfig.cueDuration;
                trial.delayDuration = _config.timingConfig.delayDuration;
                trial.probeDuration = _config.timingConfig.probeDuration;
                trial.feedbackDuration = _config.timingConfig.feedbackDuration;
                trial.itiDuration = _config.timingConfig.itiDuration;
            }
        }

        public virtual DmccCuedTaskSwitchingDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and returns null instead of throwing, so a misspelled
            // key reaches the caller as null.
            if(!_datasets.ContainsKey(key))
            {
                Debug.LogError($"[DmccCuedTaskSwitchingDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
