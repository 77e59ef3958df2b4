/*
 * Builds every dataset once, when Configure is called. It reads the trial JSON from the asset set
 * and creates "default", "practice", "remedial" and "tutorial" datasets. It then stamps the
 * configured timing onto every trial of the first three. DatasetWithKey only looks them up, so
 * Configure must run first, otherwise _datasets is null and the lookup throws.
 */
using System.Collections.Generic;
using Exp = Algorithm.ItemSelector.Experimental;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using UnityEngine;
using JALVOTIA;

namespace DmccStroop
{
	public class DmccStroopDataSource : TaskPattern.ITaskDataSource
    {
        // config
        DmccStroopDataSourceConfig _config;

        // data 
        Dictionary<string, DmccStroopDataset> _datasets;

        /// <summary>
        /// An unknown key logs an error and returns null; builders then store a null dataset.
        /// </summary>
        public virtual DmccStroopDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError($"[DmccStroopDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }
            else
            {
                return _datasets[key];
            }
        }
        #region ITaskDataSource

        public void Configure(TaskPattern.ITaskDataSourceConfig config)
        {
            // A config of another type becomes null, and CreateDataSets then throws on its first
            // field access.
            _config = config as DmccStroopDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            KADmccStroopDatasetConfigLoader kaLoader = new KADmccStroopDatasetConfigLoader();
            kaLoader.Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            // This one loader feeds the default, practice and remedial datasets, so all three draw
            // from the same item list.
            DatasetConfigLoader loader = new DmccStroopDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, DmccStroopDataset>();
            // Dictionary.Add throws on a duplicate key; the four keys here are distinct.
            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            // Built exactly like practice, from the fixed practice selection.
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());
            // Timing is applied after the datasets exist. An item chosen by more than one dataset
            // is the same object, so it is just written again with the same values.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }



        /// <summary>
        /// Only the main dataset gets the selector algorithm and the time and trial-count
        /// constraints; Init runs after the trials and evaluator are in place.
        /// </summary>
        private DmccStroopDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(_config.fixedTrials, loader as DmccStroopDatasetConfigLoader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        /// <summary>
        /// Practice and remedial datasets get no selector or constraints, only trials and an
        /// evaluator.
        /// </summary>
        private DmccStroopDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, loader as DmccStroopDatasetConfigLoader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private DmccStroopDataset TutorialDataset()
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        /// <summary>
        /// Replaces any per-trial timing from the JSON with the global values; a null timingConfig
        /// throws once any trial exists.
        /// </summary>
        private void ApplyTiming(DmccStroopDataset dataset)
        {
            foreach(DmccStroopDatasetItem trial in dataset.Trials)
            {
                trial.stimulusDuration = _config.timingConfig.stimulusDuration;
                trial.iti = _config.timingConfig.iti;
                trial.blankDuration = _config.timingConfig.blankDuration;
            }
        }

        #endregion ITaskDataSource

    }
}
