/*
 * Decides which Simon-squared stages are built and in what order, and gives every stage builder
 * the same data source. BuildTasks creates the data source first, because ConfigureBuilder hands
 * it to each builder. A new tutorial or a task-only run is built on its own. Otherwise the
 * tutorial, practice, remedial and assessment tasks are appended in that order, with remedial only
 * when practice is also enabled. Each builder gets a cloned task config, the shared view elements
 * and a null builder config.
 */
using System.Collections.Generic;
using CoreTP;
using OWAS;
using UnityEngine;
using TaskPattern;
using NewMuri.Core;

namespace NewLanneVo
{
    public class LanneVoTasksProvider : CoreTasksProvider
    {
        private LanneVoTaskConfig _taskConfig => TaskConfig as LanneVoTaskConfig;

        public LanneVoDataSource DataSource { get; set; }
        
        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            
            CreateDataSource();
            
            // The new tutorial takes precedence over taskOnly and every other stage flag.
            if (_taskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
                
                return;
            }
            
            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                
                return;
            }
            
            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }

            // For example, with enablePractice false and enableRemedial true no remedial stage is
            // built, so enabling only tutorial and assessment yields two tasks.
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                
                if (_taskConfig.enableRemedial)
                {
                    BuildRemedial();
                }
            }
            
            if (_taskConfig.enableAssessment)
            {
                BuildAssessment();
            }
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
        
        private void BuildNewTutorial()
        {
            BuildTask(new LanneVoNewTutorialTaskBuilder());
        }
        
        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }
        
        /// <summary>
        /// All builders share one DataSource, but each gets its own config from ShallowCloneConfig,
        /// because stage builders write dataSource, dataset and stimulusSet onto the config they
        /// hold.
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
        /// Copies the algorithm, trial-count, timing and trial-list settings from the task config
        /// into the data source config. The direct casts require the view elements to be
        /// LanneVoTaskControllerViewElements and TimingConfig to be a
        /// LanneVoTimingConfig.
        /// </summary>
        protected virtual void CreateDataSource()
        {
            LanneVoDataSource dataSource = new LanneVoDataSource();
            dataSource.Configure(new LanneVoDataSourceConfig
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
                trialJsonFile = _taskConfig.trialJsonFile,
            });

            DataSource = dataSource;
        }
        
        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}
