/*
 * Builds the ordered list of AX-CPT stages from the task config. BuildTasks first creates one data
 * source that every builder shares, then appends one task per enabled stage. Each builder receives
 * that data source, the view elements and the config as returned by ShallowCloneConfig rather than
 * the provider's own config object. The taskOnly flag overrides every other stage flag and yields
 * a single task.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using MuriHub;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptTasksProvider : JALVOTIA.Core.CoreTasksProvider
    {
        private DmccAxCptTaskConfig _taskConfig
        {
            get => TaskConfig as DmccAxCptTaskConfig;
        }

        public DmccAxCptDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<TaskPattern.ITask>();
            // Must run before any builder is configured, because ConfigureBuilder hands DataSource
            // to each builder.
            CreateDataSource();

            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }
            
            // Stages are appended in the order they run: tutorial, practice and its remedial
            // round, second tutorial, second practice and its remedial round, then the scored
            // stage, which always comes last.
            if (_taskConfig.enableTutorial) 
            {
                BuildTutorial();
            }

            if (_taskConfig.enablePractice) 
            {
                BuildPractice();
                // A remedial round is built only when its practice round is, so enableRemedial on
                // its own adds nothing. The second practice and remedial pair below follows the
                // same rule.
                if (_taskConfig.enableRemedial) { BuildRemedial(); }
            }

            if (_taskConfig.enableTutorial2)
            {
                BuildTutorial2();
            }

            if (_taskConfig.enablePractice2)
            {
                BuildPractice2();
                if (_taskConfig.enableRemedial2) { BuildRemedial2(); }
            }

            BuildAssessment();            
        }

        private void BuildTaskOnly()
        {
            BuildTask(new DmccAxCptTaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new DmccAxCptTutorialTaskBuilder());
        }

        private void BuildTutorial2()
        {
            BuildTask(new DmccAxCptTutorial2TaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new DmccAxCptPracticeTaskBuilder());
        }

        private void BuildPractice2()
        {
            BuildTask(new DmccAxCptPractice2TaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new DmccAxCptRemedialTaskBuilder());
        }

        private void BuildRemedial2()
        {
            BuildTask(new DmccAxCptRemedial2TaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new DmccAxCptAssessmentTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(JALVOTIA.Core.CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            DmccAxCptDataSource dataSource = new DmccAxCptDataSource();
            // ViewElements must be a DmccAxCptTaskControllerViewElements and TimingConfig a
            // DmccAxCptTimingConfig, or the casts below throw. The task config's
            // fixedPracticeTrials2 feeds fixedPractice2Trials here.
            dataSource.Configure(
                new DmccAxCptDataSourceConfig
                {
                    datasetId = _taskConfig.datasetId,
                    trialJsonFile = _taskConfig.trialJsonFile,
                    
                    datasetSourceAssetSet = 
                        ((DmccAxCptTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                    timingConfig = (DmccAxCptTimingConfig)_taskConfig.TimingConfig,
                    
                    fixedTrials = _taskConfig.fixedTrials,
                    fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                    fixedPractice2Trials = _taskConfig.fixedPracticeTrials2
                }
            );
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}
