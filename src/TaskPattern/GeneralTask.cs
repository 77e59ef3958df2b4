/*
 * The trial loop. Begin runs the task's intro, if it has one, then presents the task view, sets up
 * the loggers and starts the first trial.
 * Each trial: NextTrial gets the algorithm's value and readies the trial from the item
 * configurator, DoPretrial (an inter-trial wait, a splash) calls PretrialDone, and the trial runs.
 * Its output is scored by EvaluateTrial, logged, added to the accumulator and turned into feedback
 * properties for every view that gives feedback. When all of them are done, the algorithm moves
 * on and the next trial starts. The task ends when the algorithm is done, when ShouldAbortTask
 * holds, or when NextTrial returns null: the loggers are finalized, the views dismissed and
 * taskDone called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using CoreSequence;

namespace TaskPattern
{
    public class GeneralTask : ITask
    {
        private Action<ITask> _taskDone;

        public ITaskConfig Config { get; set; }
        public SimpleSequenceAlgorithm Algorithm { get; set; }
        public ITaskItemConfigurator ItemConfigurator { get; set; }
        public ITaskTrial Trial { get; set; }
        public GeneralTaskViewPresenter TaskViewPresenter { get; set; }
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public ITaskAccumulator TaskAccumulator { get; set; }

        /// <summary>
        /// The activity run before the first trial, such as a tutorial; null for none.
        /// </summary>
        public ITaskActivity TaskIntro { get; set; }

        /// <summary>
        /// The last trial's output and result, null until the first trial has run.
        /// </summary>
        public ITaskTrialOutput TrialOutput { get; private set; }
        public ITaskTrialResult TrialResult { get; private set; }

        /// <summary>
        /// Epoch times: when the task was presented, and when the current trial began, after its
        /// pretrial (such as its inter-trial interval).
        /// </summary>
        protected double OldEFMatPresentationTime { get; private set; }
        protected double EFMatNonITIPresentationTime { get; private set; }

        public void Begin(Action<ITask> taskDone)
        {
            _taskDone = taskDone;
            if (TaskIntro != null)
            {
                TaskIntro.Begin(_ => BeginTrials());
                return;
            }
            BeginTrials();
        }

        private void BeginTrials()
        {
            OldEFMatPresentationTime = Epoch.Time;
            TaskViewPresenter?.Present();
            SetupLoggers();
            StartNextTrial();
        }

        public virtual ITaskOutput TaskOutput()
        {
            return null;
        }

        /// <summary>
        /// Readies the trial for the algorithm's value, or returns null to end the task.
        /// </summary>
        protected virtual ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            return currentTrial;
        }

        protected virtual ITaskTrialConfig NextTrialConfig()
        {
            return null;
        }

        protected virtual bool ShouldAbortTask()
        {
            return false;
        }

        protected virtual void DoPretrial(ITaskTrial trial)
        {
            PretrialDone(trial);
        }

        protected void PretrialDone(ITaskTrial trial)
        {
            EFMatNonITIPresentationTime = Epoch.Time;
            trial.Run(TrialDone);
        }

        protected virtual ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            return null;
        }

        protected virtual ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return null;
        }

        protected virtual void SetupLoggers() { }

        protected virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            TrialLogger?.AddResults(TrialResult, trialOutput);
        }

        protected virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            TaskAccumulator?.AddResults(taskTrialResult, trialOutput);
        }

        protected virtual void FinalizeLoggers()
        {
            TaskSummaryLogger?.Finalize(TaskAccumulator?.Output());
        }

        protected GeneralTaskResponseOutput ResponseOutput(ITaskTrialOutput trialOutput)
        {
            return (trialOutput as GeneralTaskTrialOutput)?.responseOutput as GeneralTaskResponseOutput;
        }

        protected ITaskResponderOutput ResponderOutput(ITaskTrialOutput trialOutput)
        {
            return ResponseOutput(trialOutput)?.responderOutput;
        }

        protected ITrialSequenceOutput SequenceOutput(ITaskTrialOutput trialOutput)
        {
            return (trialOutput as GeneralTaskTrialOutput)?.sequenceOutput;
        }

        private void StartNextTrial()
        {
            ITaskTrial trial = Algorithm.IsDone() || ShouldAbortTask() ? null : NextTrial(Trial, Algorithm.GetValue());
            if (trial == null)
            {
                EndTask();
                return;
            }
            Trial = trial;
            DoPretrial(trial);
        }

        private void TrialDone(ITaskTrialOutput trialOutput)
        {
            TrialOutput = trialOutput;
            TrialResult = EvaluateTrial(Trial, trialOutput);
            LogTrialOutput(trialOutput);
            AddResultsToAccumulator(TrialResult, trialOutput);
            PresentTrialFeedback(CreateTrialFeedbackProperties(trialOutput, TrialResult));
        }

        /// <summary>
        /// Hands the properties to the task view and the trial's views that give feedback, and
        /// goes on once each of them has called back.
        /// </summary>
        private void PresentTrialFeedback(ITaskTrialFeedbackProperties properties)
        {
            object[] views = { TaskViewPresenter?.TaskView, Trial.StimulusView(), Trial.ResponseView() };
            HashSet<ITaskTrialFeedback> pending = new HashSet<ITaskTrialFeedback>(views.OfType<ITaskTrialFeedback>());
            if (pending.Count == 0)
            {
                FeedbackDone();
                return;
            }
            foreach (ITaskTrialFeedback view in pending.ToList())
            {
                view.PresentTrialFeedback(properties, _ =>
                {
                    if (pending.Remove(view) && pending.Count == 0)
                    {
                        FeedbackDone();
                    }
                });
            }
        }

        private void FeedbackDone()
        {
            Algorithm.SetResult(TrialResult);
            StartNextTrial();
        }

        private void EndTask()
        {
            FinalizeLoggers();
            // The trial's views were presented only if a trial ran.
            if (TrialOutput != null)
            {
                Trial.StimulusView()?.Dismiss();
                Trial.ResponseView()?.Dismiss();
            }
            TaskViewPresenter?.Dismiss();
            _taskDone?.Invoke(this);
        }
    }
}
