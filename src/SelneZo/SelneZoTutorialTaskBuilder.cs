/*
 * First tutorial on the "tutorial" dataset, using the tutorial task with its own stimulus and
 * response views and six tros keys.
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoTutorialTaskBuilder : SelneZoAssessmentTaskBuilder {
      /// <summary>
      /// Same as the assessment setup; the tutorial-specific parts come from the overrides below.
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
         // Six keys, passed to the config in the array order shown.
         config.tutorialKeys =  new string[] { 
            "ax-cpt-baseline-proactive-01",
            "ax-cpt-baseline-proactive-02",
            "ax-cpt-baseline-proactive-03",
            "ax-cpt-baseline-proactive-04",
            "ax-cpt-baseline-proactive-05",
            "ax-cpt-baseline-proactive-06"
         };
         return config;
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey("tutorial");
      }

   }
}
