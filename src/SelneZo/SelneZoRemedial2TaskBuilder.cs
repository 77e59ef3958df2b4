/*
 * Remedial round 2: the practice setup, including the sequence sized to the trial count, run on
 * the "remedial2" dataset with tros keyed "remedial".
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoRemedial2TaskBuilder : SelneZoPracticeTaskBuilder {
        protected override GeneralTask UseTask() {
            return new SelneZoRemedial2Task();
        }

        /// <summary>
        /// The practice BaseBuilder calls this, so the item count comes from the remedial2 dataset.
        /// </summary>
        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return dataSource.DatasetWithKey("remedial2");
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
