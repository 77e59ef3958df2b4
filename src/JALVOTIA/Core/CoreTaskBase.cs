/*
 * The task of the Core layer (CoreTask.cs beside it holds its logging meta). Begun as an ITask, it
 * runs its tros' intro, then the trial loop of GeneralTask, then the outro, and only then reports
 * that it is done. Its logging hooks go to the task logger its builder gave it, which holds the
 * same trial logger, summary logger and accumulator as the task. CoreTaskTrial and
 * CoreTaskTrialConfig are the trial and trial config of tasks whose trials present more than a
 * stimulus and a response. The build copies this file into each generation's namespace.
 */
using System;
using System.Collections.Generic;
using CoreTP;
using Cysharp.Threading.Tasks;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace JALVOTIA.Core
{
    public class CoreTask : GeneralTask, ITask, ISupportsCoreTaskTros
    {
        public ICoreTaskLogger TaskLogger { get; set; }
        public ICoreTaskTros TaskTros { get; set; }

        /// <summary>
        /// The trial and summary loggers as the EFMat loggers the tasks' own loggers derive from,
        /// whose log name, start time and logging meta a task sets; null for other loggers.
        /// </summary>
        public new EFMatTrialLogger TrialLogger => base.TrialLogger as EFMatTrialLogger;
        public new EFMatSummaryLogger TaskSummaryLogger => base.TaskSummaryLogger as EFMatSummaryLogger;

        void ITask.Begin(Action<ITask> taskDone) {
            BeginWithIntro(taskDone).Forget();
        }

        private async UniTaskVoid BeginWithIntro(Action<ITask> taskDone) {
            if (TaskTros != null) {
                await TaskTros.BeginIntro();
            }
            Begin(task => EndWithOutro(taskDone).Forget());
        }

        private async UniTaskVoid EndWithOutro(Action<ITask> taskDone) {
            if (TaskTros != null) {
                await TaskTros.BeginOutro();
            }
            taskDone?.Invoke(this);
        }

        protected override void SetupLoggers() {
            TaskLogger?.SetupLoggers(Time.timeAsDouble);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput) {
            TaskLogger?.LogTrialOutput(trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            TaskLogger?.AddResultsToAccumulator(taskTrialResult, trialOutput);
            TaskLogger?.AddTrialOutputToAccumulator(trialOutput);
        }

        protected override void FinalizeLoggers() {
            TaskLogger?.FinalizeLoggers();
        }
    }

    public class CoreTaskTrial : GeneralTaskTrial { }

    /// <summary>
    /// Whether the trial presents elements besides its stimulus and response, their configs, and
    /// where their view elements are found.
    /// </summary>
    public class CoreTaskTrialConfig : GeneralTaskTrialConfig
    {
        public bool UsesElements { get; set; }
        public List<JsonObject> TrialElementConfigs { get; set; }
        public ICoreViewElementsProvider ViewElementsProvider { get; set; }
    }
}
