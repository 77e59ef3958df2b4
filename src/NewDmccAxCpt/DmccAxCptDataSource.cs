/*
 * Loads the trial JSON once and turns it into the keyed datasets that every stage builder asks
 * for. Configure stores the config and builds all datasets at once, so it must run before
 * DatasetWithKey. There are six keys: default, practice, remedial, practice2, remedial2 and
 * old_tutorial. Remedial reuses the practice pick, remedial2 reuses the practice2 pick, and
 * old_tutorial is always empty. Every dataset except old_tutorial then receives the config's
 * timing values.
 */
using System.Collections.Generic;
using Downloadable;
using UnityEngine;
using NewJalvotia;

namespace NewDmccAxCpt
{
    public class DmccAxCptDataSourceConfig : TaskPattern.ITaskDataSourceConfig
    {
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccAxCptTimingConfig timingConfig;
        
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
        public string fixedTutTrials;

    }


    public class DmccAxCptDataSource : TaskPattern.ITaskDataSource
    {
        private DmccAxCptDataSourceConfig _config;
        private Dictionary<string, DmccAxCptDataset> _datasets;

        public void Configure(TaskPattern.ITaskDataSourceConfig config)
        {
            _config = config as DmccAxCptDataSourceConfig;

            CreateDataSets();
        }


        private void CreateDataSets()
        {


            // One loader serves all the datasets, so they share its item objects. The JSON text
            // comes from the asset set, using the datasetId and the trial file's download path.
            var loader = (DmccAxCptDatasetConfigLoader)new DmccAxCptDatasetConfigLoader().Load(text: _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));

            _datasets = new Dictionary<string, DmccAxCptDataset>();
            // A null or empty pick gives the dataset every loaded item.
            _datasets.Add("default", new DmccAxCptDataset().CreateTrials(_config.fixedTrials, loader: loader).CreateEvaluator());
            _datasets.Add("practice", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, loader: loader).CreateEvaluator());
            _datasets.Add("remedial", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, loader: loader).CreateEvaluator());
            _datasets.Add("practice2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, loader: loader).CreateEvaluator());
            _datasets.Add("remedial2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, loader: loader).CreateEvaluator());
            _datasets.Add("old_tutorial", new DmccAxCptDataset().CreateZeroTrials().CreateEvaluator());

            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
        }

        private void ApplyTiming(DmccAxCptDataset dataset)
        {
            // An item shared by several datasets is written once per dataset that holds it, always
            // with the same values, so the repeats leave the result unchanged.
            foreach (var trial in dataset.Trials)
            {
                trial.cueDuration = _config.timingConfig.cueDuration;
                trial.delayDuration = _config.timingConfig.delayDuration;
                trial.borderDuration = _config.timingConfig.borderDuration;
                trial.probeDuration = _config.timingConfig.probeDuration;
                trial.itiDuration = _config.timingConfig.itiDuration;
                trial.response1Timeout = _config.timingConfig.response1Timeout;
                trial.response2Timeout = _config.timingConfig.response2Timeout;
                trial.fixedStimDuration = _config.timingConfig.fixedStimDuration;
            }

        }

        public virtual DmccAxCptDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[DmccAxCptDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                // Callers get null for an unknown key, such as a datasetId that names none of the
                // six keys.
                return null;
            }

            return _datasets[key];
        }
    }
}
