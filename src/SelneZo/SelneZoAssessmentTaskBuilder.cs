/*
 * Builds the main assessment task from the dataset named by datasetId and the first stimulus set,
 * with tros keyed "task".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoAssessmentTaskBuilder : SelneZoBaseTaskBuilder {
      /// <summary>
      /// Writes the data source, dataset and stimulus set into the cloned config before handing it
      /// to the builder. UseDataset is virtual, so subclasses change only the dataset key.
      /// stimulusSets needs at least one entry, or index 0 throws.
      /// </summary>
      protected override CoreGeneralTaskBuilder BaseBuilder() {
         var builder = base.BaseBuilder();

         _taskConfig.dataSource = _dataSource;
         _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
         _taskConfig.stimulusSet = ((SelneZoTaskControllerViewElements)_viewElements).stimulusSets[0];
         builder.SetTaskConfig(_taskConfig);
         var itemConfiguratorKey = "";
         builder.SetItemConfigurator(ItemConfiguratorWithKey(itemConfiguratorKey));
         builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));


        return builder;
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey(_taskConfig.datasetId);
      }

      protected override ICoreTaskTros UseCoreTaskTros() {
         return new JalvotiaTutorialTros();
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
         var config = new JalvotiaTutorialsTrosConfig();
         config.tutorialKeys =  new string[] { "task" };
         return config;
      }

   }
}
