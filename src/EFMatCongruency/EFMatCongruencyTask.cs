/*
 * The congruency task. Before each trial the item configurator moves to the algorithm's index
 * (the task ends when it has no item left) and the stimulus view gets the item. A trial is
 * correct when the side tapped is the item's; no tap before the response time runs out is a
 * timeout. A switch trial shows the other shape than the trial before. The practice task counts
 * its errors and marks each answer; the remedial round shows its splash before its first trial.
 */
using EFMat;
using TaskPattern;

namespace EFMatCongruency
{
    public class EFMatCongruencyTask : GeneralTask
    {
        protected EFMatCongruencyTaskConfig _taskConfig => Config as EFMatCongruencyTaskConfig;
        protected EFMatCongruencyItemConfigurator _itemConfigurator => ItemConfigurator as EFMatCongruencyItemConfigurator;

        /// <summary>
        /// The item of the last evaluated trial, kept across trials of this task; null before the
        /// first, so a task's first trial is never a switch trial.
        /// </summary>
        private EFMatCongruencyDatasetItem _previousItem;

        /// <summary>
        /// The sequence index picks the item. With 20 items, index 20 makes HasItemConfig false and
        /// the null return ends the task. Only the stimulus view is reconfigured per trial.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            currentTrial.StimulusView().SetConfig(new EFMatCongruencyStimulusViewConfig
            {
                item = _itemConfigurator.Trial,
                taskConfig = _taskConfig,
                timingConfig = _taskConfig.TimingConfig as EFMatCongruencyTimingConfig
            });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatCongruencyDatasetItem item = _itemConfigurator.Trial;
            int response = ResponseOutput(trialOutput).SelectedInt;
            // A negative SelectedInt means no tap was recorded, so the trial is a timeout and
            // can't be correct. Reaction time is then logged as -1 rather than the responder's
            // elapsed time.
            bool timedOut = response < 0;
            // This compares shapes only, not sides or conditions: A then B is a switch, A then A
            // is not, even on opposite sides. _previousItem moves on here, so each trial must be
            // evaluated once and in order.
            bool isSwitchTrial = _previousItem != null && _previousItem.isA != item.isA;
            _previousItem = item;
            return new EFMatCongruencyTaskTrialResult
            {
                response = response,
                isCorrect = !timedOut && response == item.correctResponse,
                timedOut = timedOut,
                presentationTime = EFMatNonITIPresentationTime,
                reactionTime = timedOut ? -1 : (ResponderOutput(trialOutput) as GeneralTaskResponderOutput).elapsedTime,
                isSwitchTrial = isSwitchTrial
            };
        }

        /// <summary>
        /// isPractice is left false here; the practice subclass turns it on.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return new EFMatCongruencyFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatCongruencyTimingConfig,
                isCorrect = (trialResult as GeneralTaskTrialResult).isCorrect
            };
        }

        protected override void SetupLoggers()
        {
            EFMatTrialLogger.SetUp(TrialLogger, TaskSummaryLogger, "EFMatCongruency", OldEFMatPresentationTime, _taskConfig.LoggingMeta);
        }

        /// <summary>
        /// TrialRow reads the configurator's current item and index, so the logger gets the
        /// configurator before AddResults, while it still points at this trial.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatCongruencyTrialLogger).SetItemConfig(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// The accumulator's Condition reads the item handed over here, so SetTrialData must come
        /// first or the previous trial's condition would be counted.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatCongruencyAccumulator).SetTrialData(_itemConfigurator.Trial);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMatTrialLogger).EndTrialLogger();
            // The summary is written from the accumulator's totals after the trial log has been
            // closed.
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }

    public class EFMatCongruencyPracticeTask : EFMatCongruencyTask, IPracticeTask, IAbortablePracticeTask
    {
        /// <summary>
        /// Counts every wrong trial over the whole practice; timeouts count too, since their
        /// isCorrect is false.
        /// </summary>
        protected int practiceErrors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as GeneralTaskTrialResult;
            if (!result.isCorrect)
            {
                practiceErrors++;
            }
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            EFMatCongruencyFeedbackProperties properties = base.CreateTrialFeedbackProperties(trialOutput, trialResult) as EFMatCongruencyFeedbackProperties;
            properties.isPractice = true;
            return properties;
        }

        protected virtual bool FailedPractice()
        {
            // With practiceErrorsForRemedial at 2, one error passes and a second error fails the
            // practice.
            return practiceErrors >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }

    public class EFMatCongruencyRemedialTask : EFMatCongruencyPracticeTask, IRemedialTask
    {
        /// <summary>
        /// Always reports a pass, though errors are still counted and each answer still gets the
        /// practice mark.
        /// </summary>
        protected override bool FailedPractice() => false;

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Only the first trial, index 0, waits on the splash; every later trial runs the base
            // pretrial at once.
            if (_itemConfigurator.trialIndex != 0)
            {
                base.DoPretrial(trial);
                return;
            }
            EFMatRemedialSplashViewElements splash = (TaskViewPresenter.TaskView as EFMatCongruencyTaskView).GetElements.remedialSplashViewElements;
            splash.container.gameObject.SetActive(true);
            // The base pretrial is deferred until Ready is tapped, so the first trial does not
            // start while the splash is shown.
            splash.readyButton.onClick.AddListener(() =>
            {
                splash.container.gameObject.SetActive(false);
                // Clearing the listeners keeps a later tap on the same button from running this
                // trial's pretrial a second time.
                splash.readyButton.onClick.RemoveAllListeners();
                base.DoPretrial(trial);
            });
        }
    }
}
