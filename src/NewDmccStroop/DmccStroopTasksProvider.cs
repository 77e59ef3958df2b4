/*
 * Builds the ordered list of task blocks for one session from the task config. BuildTasks first
 * creates one shared data source. It then adds either a single task-only block, or tutorial and
 * practice blocks when they are enabled followed by the scored block. Each builder gets the same
 * data source and view elements, plus its own config from ShallowCloneConfig.
 */
using UnityEngine;
using System.Collections.Generic;
using NewMuri.Core;

namespace NewDmccStroop
{
    public class DmccStroopTasksProvider : CoreTasksProvider
    {
        private DmccStroopTaskConfig _taskConfig
        {
            get => TaskConfig as DmccStroopTaskConfig;
        }

        public DmccStroopDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<TaskPattern.ITask>();

            // The data source must exist before any builder is configured, because
            // ConfigureBuilder copies DataSource onto each builder.
            CreateDataSource();
            
            // taskOnly overrides enableTutorial and enablePractice: when it is set, only the
            // task-only block is built.
            if(_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }
            
            // normal should be tutorial + practice + assessment
            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }

            // The remedial round follows its practice; the runner runs it only after a failed
            // practice.
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                if (_taskConfig.enableRemedial) { BuildRemedial(); }
            }

            // The scored block is always added last, so with both flags on the order is tutorial,
            // practice, assessment.
            BuildAssessment();
        }

        private void BuildTaskOnly()
        {
            BuildTask(new DmccStroopTaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new DmccStroopTutorialTaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new DmccStroopPracticeTaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new DmccStroopRemedialTaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new DmccStroopAssessmentTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }
        #region Builder
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Builders write dataSource, dataset and stimulusSet onto their config, so each one
            // gets the clone rather than the provider's _taskConfig.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        } 
        #endregion

        protected virtual void CreateDataSource()
        {
            var ds = new DmccStroopDataSource();

            // Both direct casts in this initializer throw InvalidCastException if the view
            // elements or the timing config are of another type.
            ds.Configure(new DmccStroopDataSourceConfig
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
                datasetSourceAssetSet = ((DmccStroopTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (DmccStroopTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
            });

            DataSource = ds;
        }   
        
        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(taskConfg);
        }
    }
}
