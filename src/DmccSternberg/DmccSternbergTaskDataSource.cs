/*
 * Builds the named trial datasets once, at configuration time, and serves them by key. Configure
 * must run first. It loads the JSON trial file through the dataset loader and fills four datasets,
 * default, practice, remedial and tutorial, each with its own evaluator. The timing values from
 * the config are then copied onto every trial item of all but the tutorial dataset.
 */
using System.Collections.Generic;
using UnityEngine;
using BGC.Audio;
using TaskPattern;
using TP = TaskPattern;
using JALVOTIA;


namespace DmccSternberg
{
	public class DmccSternbergDataSource : ITaskDataSource
	{
		protected DmccSternbergDataSourceConfig _config;
		protected Dictionary<string, DmccSternbergDataset> _datasets;


		public void Configure(ITaskDataSourceConfig config)
		{
			_config = config as DmccSternbergDataSourceConfig;
			CreateDataSets();
		}


		protected void CreateDataSets()
		{
			DatasetConfigLoader loader = new DmccSternbergDatasetConfigLoader()
				.Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

			Debug.Log(loader);
			_datasets = new Dictionary<string, DmccSternbergDataset>();

			_datasets.Add("default", new DmccSternbergDataset()
				.CreateTrials(_config.fixedTrials, loader as DmccSternbergDatasetConfigLoader)
				.CreateEvaluator());

			_datasets.Add("practice", new DmccSternbergDataset()
				.CreateTrials(_config.fixedPracticeTrials, loader as DmccSternbergDatasetConfigLoader)
				.CreateEvaluator());

			// Remedial uses the same index list as practice, so both draw the same trials from the
			// loader.
			_datasets.Add("remedial", new DmccSternbergDataset()
				.CreateTrials(_config.fixedPracticeTrials, loader as DmccSternbergDatasetConfigLoader)
				.CreateEvaluator());

			// The tutorial gets an empty trial list, so it is left out of the timing step below.
			_datasets.Add("tutorial", new DmccSternbergDataset()
				.CreateZeroTrials()
				.CreateEvaluator());

			// Trial items are shared objects. A dataset with no index list holds the loader's own
			// list, so these timing writes reach every dataset holding the same items. All three
			// datasets receive the same values.
			ApplyTiming(_datasets["default"]);
			ApplyTiming(_datasets["practice"]);
			ApplyTiming(_datasets["remedial"]);
		}


		protected void ApplyTiming(DmccSternbergDataset dataset)
		{
			foreach (DmccSternbergDatasetItem trialConfig in dataset.Trials)
			{
				trialConfig.list1Duration = _config.timingConfig.list1Duration;
				trialConfig.list2Duration = _config.timingConfig.list2Duration;
				trialConfig.delay = _config.timingConfig.delay;
				trialConfig.probeDuration = _config.timingConfig.probeDuration;
				trialConfig.iti = _config.timingConfig.iti;
			}
		}


		public virtual DmccSternbergDataset DatasetWithKey(string key)
		{
			// An unknown key logs an error and returns null, which callers must handle.
			if (!_datasets.ContainsKey(key))
			{
				Debug.LogError("[DmccSternbergDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
				return null;
			}
			return _datasets[key];
		}
	}


	public class DmccSternbergDataSourceConfig : ITaskDataSourceConfig
	{
		public DatasetSourceAssetSet datasetSourceAssetSet;
		public DmccSternbergTimingConfig timingConfig;
		public string fixedTrials;
		public string fixedPracticeTrials;
		public string datasetId;
		public string trialJsonFile;
	}
}
