/*
 * Remedial round: the practice setup, including the sequence sized to the trial count, run on the
 * "remedial" dataset with tros keyed "remedial".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoRemedialTaskBuilder : SelneZoPracticeTaskBuilder {
      protected override GeneralTask UseTask() {
         return new SelneZoRemedialTask();
      }

      /// <summary>
      /// The practice BaseBuilder calls this, so the item count comes from the remedial dataset.
      /// </summary>
      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey("remedial");
      }

      protected override ICoreTaskTros UseCoreTaskTros() {
         return new JalvotiaTutorialTros();
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
         var config = new JalvotiaTutorialsTrosConfig();
         config.tutorialKeys =  new string[] { "remedial" };
         return config;
      }


   }
}
