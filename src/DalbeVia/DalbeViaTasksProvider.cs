/*
 * Builds the ordered list of flanker task parts. It first creates one data source from the task
 * config. If taskOnly is set, it builds a single task-only part. Otherwise it builds the tutorial
 * and practice parts when their flags are on, the remedial part after the practice when its flag
 * is on too, and then always builds the assessment part. Each
 * builder receives the same data source, a clone of the task config and the view elements.
 */
using System.Collections.Generic;
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{
    /// <summary>
    /// The dalbevia tasks
    /// </summary>
    public class DalbeViaTasksProvider: CoreTasksProvider
    {

        private DalbeViaTaskConfig _taskConfig {
            get {
                return TaskConfig as DalbeViaTaskConfig;
            }
        }

        public DalbeViaDataSource DataSource { get; set; }

        /// <summary>
        /// Configure Tasks
        /// Create a list of tasks based on the ordering parameter from _config
        /// </summary>
        public override void BuildTasks()
        {
            // A new list on every call, so rebuilding does not append to earlier tasks.
            _tasks = new List<TaskPattern.ITask>();
            // The data source must exist before any builder is configured, because
            // ConfigureBuilder hands it to each one.
            CreateDataSource();
            // taskOnly takes priority over the tutorial and practice flags, and the method returns
            // after that single part.
            if (_taskConfig.taskOnly) {
                BuildTaskOnly();
                return;
            }
            if (_taskConfig.enableTutorial) {
                BuildTutorial();
            }
            if (_taskConfig.enablePractice) {
                BuildPractice();
                if (_taskConfig.enableRemedial) { BuildRemedial(); }
            }
            BuildAssessment();
        }

        private void BuildTaskOnly() {
            CoreTaskBuilder builder = new DalbeViaTaskOnlyTaskBuilder();
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private void BuildTutorial() {
            CoreTaskBuilder builder = new DalbeViaTutorialTaskBuilder();
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private void BuildPractice() {
            CoreTaskBuilder builder = new DalbeViaPracticeTaskBuilder();
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private void BuildRemedial() {
            CoreTaskBuilder builder = new DalbeViaRemedialTaskBuilder();
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private void BuildAssessment() {
            CoreTaskBuilder builder = new DalbeViaAssessmentTaskBuilder();
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private void BuildTask(CoreTaskBuilder builder) {
            this.Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder) {
            builder.DataSource = DataSource;
            // Each builder receives the result of CtpShallowClone rather than _taskConfig itself.
            // The stage builders then assign dataSource, dataset and stimulusSet onto what they
            // received.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            // Builder config is always cleared.
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource() {
            DalbeViaDataSource dataSource = new DalbeViaDataSource();
            // Both casts below throw InvalidCastException if ViewElements or TimingConfig is not
            // the flanker type.
            dataSource.Configure(new DalbeViaDataSourceConfig {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                // Flanker specific below
                datasetSourceAssetSet = ((DalbeViaTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (DalbeViaTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
            });
            // Kept in a property so ConfigureBuilder gives the same instance to every builder, and
            // each stage fetches its own dataset from it by key.
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg) {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(taskConfg);
        }
    }
}
