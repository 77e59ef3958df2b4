/*
 * Loads trial JSON once and keeps the resulting dataset under datasetId. Configure parses the text
 * through the dataset config loader and selects either the fixed trials or all of them. It then
 * adds an evaluator and sets every trial's itiDuration from the timing config. Builders fetch
 * datasets by key afterwards.
 */
using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.Playables;

namespace SelneZo {
   public class SelneZoDataSource : ITaskDataSource {
      SelneZoDataSourceConfig _config;
      Dictionary<string, SelneZoDataset> _datasets;
      public void Configure(ITaskDataSourceConfig config) {
         _config = config as SelneZoDataSourceConfig;
         CreateDataSets();
         
      }

      void CreateDataSets() {
         var configLoader = (SelneZoDatasetConfigLoader)new SelneZoDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
         _datasets = new Dictionary<string, SelneZoDataset>();
         _datasets.Add(
            _config.datasetId, 
            new SelneZoDataset().CreateTrials(_config.fixedTrials, configLoader)
            .CreateEvaluator()
         );
         ApplyTiming(_datasets[_config.datasetId]);

      }

      /// <summary>
      /// Overwrites whatever itiDuration the JSON gave each trial.
      /// </summary>
      void ApplyTiming(SelneZoDataset dataset) {
         foreach(var trial in dataset.Trials) {         
            trial.itiDuration = _config.timingConfig.itiDuration;
         }
      }

      /// <summary>
      /// Unknown keys log an error and return null instead of throwing.
      /// </summary>
      public virtual SelneZoDataset DatasetWithKey(string key) {
         if(!_datasets.ContainsKey(key)) {
            Debug.LogError("[SelneZoDataSource] DatasetWithKey - ERROR: invalid key: "+key + "\n");
            return null;
         }
         return _datasets[key];
      }

   }
}
