/*
 * Builds the ordered list of sessions for one run. One data source is created first and shared by
 * every builder. The list then holds either a lone task-only session, or optional tutorial and
 * practice sessions followed by the main assessment. Each builder gets the same data source and
 * view elements but its own shallow copy of the task config, because builders write dataset, data
 * source and stimulus set onto that config.
 */
using UnityEngine;
using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;

namespace DmccStroop
{
    public class DmccStroopTasksProvider : CoreTasksProvider
    {
        DmccStroopTaskConfig _taskConfig => TaskConfig as DmccStroopTaskConfig;
        public DmccStroopDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            // Starts a fresh list, so a repeat call drops sessions built earlier.
            _tasks = new List<TaskPattern.ITask>();
            // Must run before any builder, since ConfigureBuilder hands DataSource to each one.
            CreateDataSource();
            // With taskOnly set, the tutorial, practice and assessment sessions are all skipped.
            if(_taskConfig.taskOnly) {
                BuildTaskOnly();
                return;
            }

            if (_taskConfig.enableTutorial) {
                BuildTutorial();
            }

            // The remedial round follows its practice; the runner runs it only after a failed
            // practice.
            if (_taskConfig.enablePractice) {
                BuildPractice();
                if (_taskConfig.enableRemedial) { BuildRemedial(); }
            }

            // When not task-only, the assessment is always added and always comes last.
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

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // The shallow copy keeps one builder's top-level writes, such as dataset or
            // stimulusSet, off the shared config; objects it references are still shared.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            DmccStroopDataSource dataSource = new DmccStroopDataSource();
            // The `as` cast needs Stroop view elements, otherwise reading datasetSourceAssetSet
            // throws; the direct cast of TimingConfig throws InvalidCastException for any other
            // timing type.
            dataSource
                .Configure(new DmccStroopDataSourceConfig {
                    SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                    TimeConstraint = _taskConfig.TimeConstraint,
                    UseTrialCount = _taskConfig.UseTrialCount,
                    TrialCount = _taskConfig.TrialCount,
                    datasetId = _taskConfig.datasetId,
                    trialJsonFile = _taskConfig.trialJsonFile,
                    datasetSourceAssetSet = (ViewElements as DmccStroopTaskControllerViewElements).datasetSourceAssetSet,
                    timingConfig = (DmccStroopTimingConfig)_taskConfig.TimingConfig,
                    fixedTrials = _taskConfig.fixedTrials,
                    fixedPracticeTrials = _taskConfig.fixedPracticeTrials
                });
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }

    }
}
