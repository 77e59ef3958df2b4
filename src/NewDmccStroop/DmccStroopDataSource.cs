/*
 * Loads the trial JSON from the asset set and turns it into four named datasets. "default" gets
 * the selector algorithm and the time and trial-count limits; "practice" and "remedial" come from
 * the fixed practice indices without those limits; "tutorial" has no trials. Configure must run
 * before DatasetWithKey, since it fills the dictionary the lookup reads.
 */
using UnityEngine;
using System.Collections.Generic;

using Algorithm;
using NewMuri;
using Downloadable;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopDataSource : ITaskDataSource
    {
        private DmccStroopDataSourceConfig _config;
        private Dictionary<string, DmccStroopDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccStroopDataSourceConfig;

            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // Both loaders parse the same JSON text, fetched by datasetId and the trial file's
            // download path.
            var kaLoader = new KADmccStroopDatasetConfigLoader().Load(null,
                _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));

            DatasetConfigLoader loader = new DmccStroopDatasetConfigLoader().Load(null,
                _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));

            _datasets = new Dictionary<string, DmccStroopDataset>();

            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            // Remedial uses the same loader and indices as practice, but it is a separate dataset
            // object with its own evaluator.
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());
            
            // Tutorial is skipped because it has no trials; timing needs a non-null timingConfig
            // whenever a dataset has trials.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        private DmccStroopDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            var dataSet = new DmccStroopDataset();

            dataSet.SetAlgorithm(_config.SelectorAlgorithm);
            dataSet.SetTimeConstraints(_config.TimeConstraint);
            dataSet.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            
            // The cast throws unless the loader is a DmccStroopDatasetConfigLoader, which
            // CreateDataSets always passes.
            dataSet.CreateTrials(_config.fixedTrials, (DmccStroopDatasetConfigLoader)loader);
            dataSet.CreateEvaluator();
            dataSet.Init();

            return dataSet;
        }

        private DmccStroopDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            var dataSet = new DmccStroopDataset();

            dataSet.CreateTrials(_config.fixedPracticeTrials, (DmccStroopDatasetConfigLoader)loader);
            dataSet.CreateEvaluator();
            dataSet.Init();

            return dataSet;
        }

        private DmccStroopDataset TutorialDataset()
        {
            var dataSet = new DmccStroopDataset();

            dataSet.CreateZeroTrials();
            dataSet.CreateEvaluator();
            dataSet.Init();

            return dataSet;
        }

        private void ApplyTiming(DmccStroopDataset dataset)
        {
            foreach (var trial in dataset.Trials)
            {
                trial.stimulusDuration = _config.timingConfig.stimulusDuration;
                trial.iti = _config.timingConfig.iti;
                trial.blankDuration = _config.timingConfig.blankDuration;
            }
        }

        public virtual DmccStroopDataset DatasetWithKey(string key)
        {
            if(!_datasets.ContainsKey(key))
            {
                // Unknown keys log an error and return null rather than throwing, so the caller
                // receives a null dataset.
                Debug.LogError("[DmccStroopDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key];
        }
    }
}
