/*
 * Runs the DMCC Stroop's trials. Each trial's item comes from the item configurator; after its
 * inter-trial interval and blank screen the trial shows the word in its ink and takes the answer
 * from the colour buttons until it times out. The answer is scored by the dataset's evaluator,
 * which compares the chosen button's colour with the trial's correct colour; a trial that timed
 * out is wrong. Each trial's row goes to the trial logger, its outcome to the accumulator, and the
 * summary to the battery log when the task ends.
 */
using CoreTP;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccStroop
{
    public class DmccStroopTask : CoreTask
    {
        private CoreTimer _itiTimer;
        private DmccStroopItemConfigurator _itemConfigurator => ItemConfigurator as DmccStroopItemConfigurator;
        private DmccStroopTaskConfig _taskConfig => Config as DmccStroopTaskConfig;

        protected override void DoPretrial(ITaskTrial trial)
        {
            WaitForITI(trial);
        }

        /// <summary>
        /// The inter-trial interval, then the blank screen, both the item's.
        /// </summary>
        private async void WaitForITI(ITaskTrial trial)
        {
            if (_itiTimer == null) { _itiTimer = new CoreTimer(); }
            await _itiTimer.StartDelay(_itemConfigurator.Trial.iti + _itemConfigurator.Trial.blankDuration);
            PretrialDone(trial);
        }

        /// <summary>
        /// Returns null once the dataset has no trial left, which ends the task.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            currentTrial.StimulusView()?.SetConfig(new DmccStroopStimulusViewConfig { trial = _itemConfigurator.Trial });
            currentTrial.ResponseView()?.SetConfig(new DmccStroopResponseViewConfig { trial = _itemConfigurator.Trial });
            return currentTrial;
        }

        /// <summary>
        /// A timeout records no response (-1, no colour) and is wrong without the evaluator, which
        /// would have no colour to compare.
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            var responderOutput = ResponderOutput(trialOutput) as DmccStroopResponderOutput;
            var responseView = trial.ResponseView() as DmccStroopResponseView;
            bool timedOut = responderOutput.timedOut;
            int response = timedOut ? -1 : responseOutput.SelectedInt;
            return new DmccStroopTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = response,
                responseColor = timedOut ? "" : responseView.GetResponseColorString(response),
                isCorrect = !timedOut && _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.Trial, responseView, response),
                timedOut = timedOut
            };
        }

        /// <summary>
        /// The logs are named after this task's namespace: DmccStroop, or NewDmccStroop where the
        /// new task compiles this file. Stage and scripting info are added when the config carries
        /// PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            string logName = typeof(DmccStroopTask).Namespace;
            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = logName;
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = logName;

            PartLoggingMeta meta = _taskConfig.LoggingMeta as PartLoggingMeta;
            if (meta == null)
            {
                return;
            }
            TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
            TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as DmccStroopTrialLogger).SetItemConfigurator(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            TrialLogger.EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
