/*
 * Loads the trial JSON once and parses it with one loader. From that loader it builds four
 * datasets, keyed "default", "practice", "remedial" and "tutorial", which the stage builders fetch
 * by key. Configure must be called before DatasetWithKey, because the dictionary does not exist
 * until then. Only the default dataset gets the selector, time and trial-count constraints.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using JALVOTIA;
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    /**
     Data source for DalbeVia Task
     */
    public class DalbeViaDataSource: ITaskDataSource
    {
        private DalbeViaDataSourceConfig _config;
        public void Configure(ITaskDataSourceConfig config) {
            _config = config as DalbeViaDataSourceConfig;
            CreateDataSets();
        }

        private Dictionary<string, DalbeViaDataset> _datasets;

        private void CreateDataSets() {
            // The JSON text is chosen from the asset set by datasetId and trialJsonFile.
            var loader = new DalbeViaDatasetConfigLoader().Load(
                null,
                _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile)
            );
            _datasets = new Dictionary<string, DalbeViaDataset>();
            // All datasets are built from the same parsed loader.
            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            // Built the same way as practice but as a separate dataset object, so the two keep
            // separate state.
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        private DalbeViaDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader) {
            DalbeViaDataset dataset = new DalbeViaDataset();
            // The selector, time and trial-count settings are applied before the trials are
            // created and Init runs.
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(fixedTrials, (DalbeViaDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private DalbeViaDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader) {
            DalbeViaDataset dataset = new DalbeViaDataset();
            // Practice-style datasets get trials and an evaluator but none of the constraints that
            // the default dataset receives.
            dataset.CreateTrials(_config.fixedPracticeTrials, (DalbeViaDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private DalbeViaDataset TutorialDataset() {
            DalbeViaDataset dataset = new DalbeViaDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private void ApplyTiming(DalbeViaDataset dataset) {
            foreach (DalbeViaDatasetItem item in dataset.Trials) {
            }
        }

        public virtual DalbeViaDataset DatasetWithKey(string key) {
            // An unknown key logs an error and returns null, so callers receive null rather than
            // an exception.
            if (!_datasets.ContainsKey(key)) {
                Debug.LogError("[DalbeViaDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }

    }
}
