/*
 * Builds the list of stage tasks for a Stroop-squared session. It first creates one data source
 * that every stage shares. If the new tutorial is enabled, it builds only that task. Otherwise, if
 * task-only is set, it builds only the task-only task. Otherwise it adds tutorial, practice,
 * remedial and assessment in that order, according to the enable flags. Each builder receives the
 * shared data source, the view elements, a null builder config, and the result of
 * ShallowCloneConfig in place of the provider's own config.
 */
using System.Collections.Generic;
using TaskPattern;
using CoreTP;
using NewMuri.Core;
using UnityEngine;

#nullable enable

namespace NewVelveTor
{
    public class VelveTorTasksProvider : CoreTasksProvider
    {
        private VelveTorTaskConfig _taskConfig => TaskConfig as VelveTorTaskConfig;

        public VelveTorDataSource DataSource {get;set;}

        public override void BuildTasks()
        {
            // A new list on each call, so building again replaces the earlier tasks instead of
            // appending to them.
            _tasks = new List<TaskPattern.ITask>();

            // Must come before any builder is configured, because ConfigureBuilder hands out this
            // data source.
            CreateDataSource();

            // The new tutorial takes precedence over task-only. With both flags set, only the new
            // tutorial task is built.
            if(_taskConfig.enableNewTutorial){
                BuildNewTutorial();
                return;
            }

            if(_taskConfig.taskOnly){
                BuildTaskOnly();
                return;
            }

            if(_taskConfig.enableTutorial){
                BuildTutorial();
            }
            // Remedial is considered only inside the practice branch. With enableRemedial true and
            // enablePractice false, no remedial task is built.
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                if (_taskConfig.enableRemedial)
                {
                    BuildRemedial();
                }
            }
            // Assessment is added last, after any tutorial, practice and remedial tasks.
            if (_taskConfig.enableAssessment)
            {
                BuildAssessment();
            }

        } // End BuildTasks()

        private void BuildTaskOnly(){
            BuildTask(new VelveTorTaskOnlyTaskBuilder());
        }

        private void BuildTutorial(){
            BuildTask(new VelveTorTutorialTaskBuilder());
        }

        private void BuildPractice(){
            BuildTask(new VelveTorPracticeTaskBuilder());
        }

        private void BuildRemedial(){
            BuildTask(new VelveTorRemedialTaskBuilder());
        }

        private void BuildAssessment(){
            BuildTask(new VelveTorAssessmentTaskBuilder());
        }

        private void BuildNewTutorial(){
            BuildTask(new VelveTorNewTutorialTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder){
            // The builder is configured and then built, and the resulting task is appended at
            // once, so the list order follows the call order.
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder){
            builder.DataSource = DataSource;
            // Builders write dataSource, dataset and stimulusSet into the config they receive, so
            // each one gets the result of ShallowCloneConfig rather than the provider's config
            // itself.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource(){

            VelveTorDataSource ds = new VelveTorDataSource();
            // Draws its settings from the task config and the view elements. ViewElements is cast
            // with as before a member is read, so the wrong type throws a null reference.
            // TimingConfig uses a direct cast, which throws an invalid-cast exception instead.
            ds.Configure(new VelveTorDataSourceConfig(){
                SelectorAlgorithm=_taskConfig.SelectorAlgorithm,
                TimeConstraint=_taskConfig.TimeConstraint,
                UseTrialCount=_taskConfig.UseTrialCount,
                TrialCount=_taskConfig.TrialCount,
                datasetSourceAssetSet = (ViewElements as VelveTorTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = (VelveTorTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
            });
            DataSource = ds;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg){
            return CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(taskConfg);
        }
    }
}
