/*
 * Tutorial 2 on the "tutorial" dataset, using the tutorial task with its own stimulus and response
 * views and a single tros key.
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoTutorial2TaskBuilder : SelneZoAssessmentTaskBuilder {
      /// <summary>
      /// Adds nothing to the assessment setup; the tutorial-specific parts come from the overrides
      /// below.
      /// </summary>
      protected override CoreGeneralTaskBuilder BaseBuilder() {
         var builder = base.BaseBuilder();
         return builder;
      }

      protected override GeneralTask UseTask() {
         return new JalvotiaTutorialTask();
      }
      protected override GeneralTaskView UseStimulusView() {
         return new JalvotiaTutorialStimulusView();
      }

      protected override GeneralTaskResponseView UseResponseView() {
         return new JalvotiaTutorialResponseView();
      }

      protected override ICoreTaskTros UseCoreTaskTros() {
         return new JalvotiaTutorialTros();
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
         var config = new JalvotiaTutorialsTrosConfig();
         config.tutorialKeys =  new string[] { "ax-cpt-reactive-01" };
         return config;
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey("tutorial");
      }

   }
}
