/*
 * Practice round: the assessment setup run on the "practice" dataset, with a simple sequence sized
 * to its trials and tros keyed "practice".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoPracticeTaskBuilder : SelneZoAssessmentTaskBuilder {
      protected override CoreGeneralTaskBuilder BaseBuilder() {
         // The base call has already loaded the practice dataset through the overridden
         // UseDataset, so with 4 trials the sequence config gets 4 items. The view config leaves
         // progress off.
         var builder = base.BaseBuilder();
         var numberOfItems = _taskConfig.dataset.Trials.Count;
         builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numberOfItems));
         builder.SetTaskViewConfig(UseTaskViewConfig());
         return builder;
      }

      protected override GeneralTask UseTask() {
         return new SelneZoPracticeTask();
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey("practice");
      }

      protected override ICoreTaskTros UseCoreTaskTros() {
         return new JalvotiaTutorialTros();
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
         var config = new JalvotiaTutorialsTrosConfig();
         config.tutorialKeys =  new string[] { "practice" };
         return config;
      }


   }
}
