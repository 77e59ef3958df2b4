/*
 * Builds the ordered list of task runs. BuildTasks first creates one shared data source from the
 * task config and the controller view elements. It then builds either the single task-only run, or
 * tutorial, practice and its remedial run when they are enabled, followed always by the
 * assessment. Each builder
 * gets the shared data source, the provider's view elements and its own ShallowCloneConfig result.
 */
using System.Collections.Generic;
using UnityEngine;

using Core.SystemSettings;
using JALVOTIA.Core;
using JALVOTIA;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;

using LightJson;
using CoreTP;

namespace LanneVo
{
    public class LanneVoTasksProvider : CoreTasksProvider
    {
        private LanneVoTaskConfig _taskConfig 
                {
                    get{ return TaskConfig as LanneVoTaskConfig; }
                }
        public LanneVoDataSource DataSource { get; set; }

        /// <summary>
        /// A new list is assigned to _tasks on every call. CreateDataSource must run before any
        /// builder, because ConfigureBuilder copies DataSource into each one.
        /// </summary>
        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();
            // Task-only mode ignores the tutorial and practice flags and skips the assessment
            // builder. For example, taskOnly true with enableTutorial true still yields one task.
            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }

            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                if (_taskConfig.enableRemedial) { BuildRemedial(); }
            }

            BuildAssessment();
        }

        private void BuildTaskOnly()
        {
            BuildTask(new LanneVoTaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new LanneVoTutorialTaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new LanneVoPracticeTaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new LanneVoRemedialTaskBuilder());
        }
        
        private void BuildAssessment()
        {
            BuildTask(new LanneVoAssessmentTaskBuilder());
        }

        /// <summary>
        /// Tasks are added in the order BuildTasks calls these methods.
        /// </summary>
        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        /// <summary>
        /// LanneVoAssessmentTaskBuilder.BaseBuilder writes dataSource, dataset and stimulusSet into
        /// the config it receives, and here that config is the clone, not _taskConfig.
        /// </summary>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }
        /// <summary>
        /// The view elements must be LanneVoTaskControllerViewElements and the timing config a
        /// LanneVoTimingConfig, or the direct casts throw. Configure loads and parses the trial
        /// JSON at once, so the asset set must already be usable here.
        /// </summary>
        protected virtual void CreateDataSource()
        {
            var dataSource = new LanneVoDataSource();

            dataSource.Configure(new LanneVoDataSourceConfig()
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                datasetSourceAssetSet = ((LanneVoTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (LanneVoTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}
