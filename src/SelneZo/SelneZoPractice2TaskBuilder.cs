/*
 * Practice round 2: the assessment setup run on the "practice2" dataset, with a simple sequence
 * sized to its trials and tros keyed "practice".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoPractice2TaskBuilder : SelneZoAssessmentTaskBuilder {
      protected override CoreGeneralTaskBuilder BaseBuilder() {
         // The base call has already loaded the practice2 dataset through the overridden
         // UseDataset, so with 6 trials the sequence config gets 6 items. The view config leaves
         // progress off.
         var builder = base.BaseBuilder();
         var numberOfItems = _taskConfig.dataset.Trials.Count;
         builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numberOfItems));
         builder.SetTaskViewConfig(UseTaskViewConfig());
         return builder;
      }

      protected override GeneralTask UseTask() {
         return new SelneZoPractice2Task();
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey("practice2");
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
