/*
 * Turns the task config into the ordered list of tasks to run. BuildTasks clears the list and
 * creates one shared data source. It then picks a mode: the new tutorial alone, the task-only
 * stage alone, or a staged run. In the staged run, tutorial, practice (and its remedial round),
 * second tutorial, second practice (and its remedial round) and assessment are each added when
 * their flag is set, in that order. Every task comes
 * from a stage builder that ConfigureBuilder equips with the data source, a cloned task config and
 * the view elements before it builds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = DataRandom.Random;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptTasksProvider : CoreTasksProvider
    {


        private DmccAxCptTaskConfig _taskConfig { get { return TaskConfig as DmccAxCptTaskConfig; } }

        public DmccAxCptDataSource DataSource { get; set; }


        public override void BuildTasks()
        {
            _tasks = new List<TaskPattern.ITask>();

            // Created before any builder is configured, since ConfigureBuilder hands this
            // DataSource to each one.
            CreateDataSource();
            // enableNewTutorial takes precedence over taskOnly, and either one skips all the
            // staged flags; with both set, only the new tutorial task is built.
            if (_taskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
            }
            else if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
            }
            else
            {
                if (_taskConfig.enableTutorial == true)
                {
                    BuildTutorial();
                }
                if (_taskConfig.enablePractice == true)
                {
                    BuildPractice();
                    if (_taskConfig.enableRemedial == true) { BuildRemedial(); }
                }
                
                if (_taskConfig.enableTutorial2 == true)
                {
                    BuildTutorial2();
                }
                if (_taskConfig.enablePractice2 == true)
                {
                    BuildPractice2();
                    if (_taskConfig.enableRemedial2 == true) { BuildRemedial2(); }
                }

                if(_taskConfig.enableAssessment == true)
                {
                    BuildAssessment();
                }

            }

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

        private void BuildNewTutorial()
        {
            BuildTask(new DmccAxCptNewTutorialTaskBuilder());
        }


        private void BuildTask(CoreTaskBuilder builder)
        {
            // Tasks are appended in call order, which is the order in which BuildTasks makes these
            // calls.
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder receives the result of ShallowCloneConfig rather than _taskConfig
            // itself. The assessment-based builders write dataSource, dataset and stimulusSet into
            // the config they are given.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            // The ViewElements and TimingConfig casts below are direct casts, so other types throw
            // InvalidCastException. Configure loads the JSON and builds every dataset in one call.
            var dataSource = new DmccAxCptDataSource();
            dataSource.Configure(new DmccAxCptDataSourceConfig()
            {
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
                datasetSourceAssetSet = ((DmccAxCptTaskControllerViewElements)ViewElements).datasetSourceAssetSet,

                timingConfig = (DmccAxCptTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
            });
            this.DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}
