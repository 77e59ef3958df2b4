/*
 * Turns one task config into the ordered list of tasks for a session. BuildTasks first loads a
 * single data source that every builder shares. It then adds either one task-only task, or the
 * enabled tutorial and practice stages followed by the assessment. Each builder receives its own
 * shallow copy of the config, so fields a builder writes do not reach the provider's config or the
 * other stages.
 */
using System.Collections.Generic;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;
using CoreTP;

namespace SelneZo {
   public class SelneZoTasksProvider : CoreTasksProvider {
      SelneZoTaskConfig _taskConfig => TaskConfig as SelneZoTaskConfig;
      public SelneZoDataSource DataSource { get; set; }

      /// <summary>
      /// The order is fixed: tutorial, practice, tutorial 2, practice 2, then the assessment, which
      /// is always added. When taskOnly is set, the stage flags are never read.
      /// </summary>
      public override void BuildTasks() {
         _tasks = new List<ITask>();

         CreateDataSource();

         if(_taskConfig.taskOnly ) {
            BuildTaskOnly();
            return;
         }

         if(_taskConfig.enableTutorial) {
            BuildTutorial();
         }

         if(_taskConfig.enablePractice) {
            BuildPractice();
         }

         if(_taskConfig.enableTutorial2) {
            BuildTutorial2();
         }

         if(_taskConfig.enablePractice2) {
            BuildPractice2();
         }

         BuildAssessment();

      }

      void BuildTaskOnly() {
         BuildTask(new SelneZoTaskOnlyTaskBuilder());
      }


      void BuildTutorial() {
         BuildTask(new SelneZoTutorialTaskBuilder());
      }

      void BuildTutorial2() {
         BuildTask(new SelneZoTutorial2TaskBuilder());
      }

      void BuildPractice() {
         BuildTask(new SelneZoPracticeTaskBuilder());
      }

      void BuildPractice2() {
         BuildTask(new SelneZoPractice2TaskBuilder());
      }
      void BuildRemedial() {
         BuildTask(new SelneZoRemedialTaskBuilder());
      }

      void BuildRemedial2() {
         BuildTask(new SelneZoRemedial2TaskBuilder());
      }
      void BuildAssessment() {
         BuildTask(new SelneZoAssessmentTaskBuilder());
      }


      void BuildTask(CoreTaskBuilder builder) {
         Tasks.Add(ConfigureBuilder(builder).BuildTask());
      }

      protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder) {
         builder.DataSource = DataSource;
         // Each builder gets a fresh clone, but nested objects such as the timing config stay
         // shared between clones.
         builder.TaskConfig = ShallowCloneConfig(_taskConfig);
         builder.ViewElements = ViewElements;
         builder.BuilderConfig = null;
         return builder;
      }

      /// <summary>
      /// Both explicit casts throw if ViewElements or TimingConfig hold another type.
      /// </summary>
      protected virtual void CreateDataSource() {
         var config = new SelneZoDataSourceConfig { 
            datasetId = _taskConfig.datasetId,

            datasetSourceAssetSet = ((SelneZoTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
            timingConfig = (SelneZoTimingConfig)_taskConfig.TimingConfig,
            fixedTrials = _taskConfig.fixedTrials,
            fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
            fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
            trialJsonFile = _taskConfig.trialJsonFile,
         };
         var dataSource = new SelneZoDataSource();
         dataSource.Configure(config);
         DataSource = dataSource;
      }

      protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg) {
         return taskConfg.CtpShallowClone();
      }


   }
}
