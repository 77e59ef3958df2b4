/*
 * Runs the dataset named by datasetId as a single task, with no tros and no tros config.
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
   public class SelneZoTaskOnlyTaskBuilder : SelneZoAssessmentTaskBuilder {

      protected override GeneralTask UseTask() {
         return new SelneZoTaskOnlyTask();
      }

      protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
         return dataSource.DatasetWithKey(_taskConfig.datasetId);

      }

      /// <summary>
      /// Returning null here and in the config below means no tros object is supplied for this
      /// task.
      /// </summary>
      protected override ICoreTaskTros UseCoreTaskTros() {
         return null;
      }

      protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
         return null; 
      }

   }
}
