/*
 * Loads the trial JSON once and builds four datasets from it, keyed default, practice, remedial
 * and tutorial, which builders fetch through DatasetWithKey. Only the default dataset gets the
 * selector algorithm, time constraints and trial-count limits. Practice and remedial are separate
 * objects built from the same practice index string, and tutorial has no trials.
 */
using System.Collections.Generic;

using UnityEngine;
using TextService;


using JALVOTIA;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using TaskPattern;

namespace LanneVo
{
    public class LanneVoDataSource : ITaskDataSource
    {
        private LanneVoDataSourceConfig _config;
        private Dictionary<string, LanneVoDataset> _datasets;
        /// <summary>
        /// Builds every dataset at once. A config of another type becomes null through the as cast,
        /// and the first read from it throws.
        /// </summary>
        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as LanneVoDataSourceConfig;
            CreateDataSets();
        }
        
        private void CreateDataSets() 
        {
            // The JSON text is fetched from the asset set by dataset id and file name. Load
            // returns the base loader type, and the explicit casts below throw if it is not a
            // LanneVoDatasetConfigLoader.
            DatasetConfigLoader loader = new LanneVoDatasetConfigLoader().Load(null, 
                                         _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, 
                                                                                    _config.trialJsonFile));
            _datasets = new Dictionary<string, LanneVoDataset>();

            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());
            
        }

        /// <summary>
        /// Algorithm and constraints are set before the trials are created, and Init is called
        /// last, after the evaluator exists.
        /// </summary>
        private LanneVoDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            var dataset = new LanneVoDataset();
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);

            dataset.CreateTrials(fixedTrials, (LanneVoDatasetConfigLoader)loader);
            dataset.CreateEvaluator();       

            dataset.Init();
            return dataset;
        }

        private LanneVoDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader)
        { 
            var dataset = new LanneVoDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, (LanneVoDatasetConfigLoader)loader);
            dataset.CreateEvaluator();       

            dataset.Init();
            return dataset;
        }

        private LanneVoDataset TutorialDataset()
        {
            var dataset = new LanneVoDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();       

            dataset.Init();
            return dataset;
        }

        /// <summary>
        /// An unknown key logs an error and returns null instead of throwing, so a misspelt key
        /// reaches the calling builder as a null dataset.
        /// </summary>
        public virtual LanneVoDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[LanneVoDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }

    }
}
