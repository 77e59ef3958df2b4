/*
 * Builds every named trial dataset for the cued task-switching task from one JSON trial list, then
 * hands them out by key. Configure stores the config and calls CreateDataSets. That method parses
 * the trial file once and builds each dataset from that one parsed list, choosing either a fixed
 * index subset or the whole list. It attaches an evaluator to each dataset and copies the shared
 * timing settings onto the trials. DatasetWithKey is the lookup the task builders use, so
 * Configure must run before it.
 */
using System.Collections.Generic;

using BGC.IO;

using JALVOTIA;
using TaskPattern;

using UnityEngine;
using LanguageExt;
using Diag = System.Diagnostics;

using Data.Core.Persistence;
using BGC.Core;
using BGC.Tasks;
using LightJson;

namespace DmccCuedTaskSwitching {
	/**
		Delegated to by MURI GeneralTaskDataSource. 
		Loads data, configures response items, and evaluates results.
	*/
	public class DmccCuedTaskSwitchingDataSource: ITaskDataSource
	{
		private DmccCuedTaskSwitchingDataSourceConfig _config;
		private Dictionary<string, DmccCuedTaskSwitchingDataset> _datasets;

		//=== ITaskDataSource ===
		public void Configure(ITaskDataSourceConfig config)
		{
			// The config must be a DmccCuedTaskSwitchingDataSourceConfig; any other type makes the
			// `as` cast yield null, and CreateDataSets then throws when it reads the fields.
			_config = config as DmccCuedTaskSwitchingDataSourceConfig;
			CreateDataSets();
		}

		private void CreateDataSets()
		{	
			// One loader is parsed and shared by every dataset, so datasets built from the same
			// index string hold the very same item objects.
			var configLoader = (DmccCuedTaskSwitchingDatasetConfigLoader) new DmccCuedTaskSwitchingDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

			_datasets = new Dictionary<string, DmccCuedTaskSwitchingDataset>();
			// An empty or null index string makes CreateTrials use the loader's whole Items list
			// itself.
			_datasets.Add("default",    new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedTrials, configLoader).CreateEvaluator() );
			_datasets.Add("practice",   new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, configLoader).CreateEvaluator() );
			_datasets.Add("practice2",  new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, configLoader).CreateEvaluator() );
			_datasets.Add("practice3",   new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, configLoader).CreateEvaluator() );
			// The remedial sets reuse the practice index strings, so "remedial" holds the same
			// item objects as "practice", and likewise for 2 and 3.
			_datasets.Add("remedial",   new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, configLoader).CreateEvaluator() );
			_datasets.Add("remedial2",   new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, configLoader).CreateEvaluator() );
			_datasets.Add("remedial3",   new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, configLoader).CreateEvaluator() );
			// The tutorial dataset gets an empty trial list and no loader, so it never receives
			// timing.
			_datasets.Add("tutorial",   new DmccCuedTaskSwitchingDataset().CreateZeroTrials().CreateEvaluator() );

			// Timing runs after all datasets exist. Because item objects are shared, each write
			// also reaches the other datasets, which is harmless because every call writes
			// identical values.
			ApplyTiming(_datasets["default"]);
			ApplyTiming(_datasets["practice"]);
			ApplyTiming(_datasets["remedial"]);

			ApplyTiming(_datasets["practice2"]);
			ApplyTiming(_datasets["remedial2"]);

			ApplyTiming(_datasets["practice3"]);
			ApplyTiming(_datasets["remedial3"]);
			

		}

		/// <summary>
		/// Overwrites the five duration fields of every trial with the single timing config, so
		/// every trial in the dataset gets the same durations.
		/// </summary>
		private void ApplyTiming( DmccCuedTaskSwitchingDataset dataset)
		{	
			foreach(var item in dataset.Trials)
			{
				item.cueDuration = _config.timingConfig.cueDuration;
				item.delayDuration = _config.timingConfig.delayDuration;
				item.probeDuration = _config.timingConfig.probeDuration;
				item.feedbackDuration = _config.timingConfig.feedbackDuration;
				item.itiDuration = _config.timingConfig.itiDuration;
			}
		}
		
		/// <summary>
		/// Returns null after logging an error when the key is unknown, so callers must handle
		/// null. A null key throws from ContainsKey instead.
		/// </summary>
		public virtual DmccCuedTaskSwitchingDataset DatasetWithKey(string key) 
		{
			if (!_datasets.ContainsKey(key)) 
			{
				Debug.LogError("[DmccCuedTaskSwitchingDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
				return null;
			}
			return _datasets[key];
		}

	}
}
