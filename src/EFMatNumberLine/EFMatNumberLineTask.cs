/*
 * Runs a sequence of number-line trials on the general task framework and scores each answer by
 * its distance from the target. Before each trial it notifies the view. After a response it turns
 * the responder output into a scored result, builds feedback with the correct spot and progress,
 * and then moves the item configurator to the next sequence index. The result, feedback and
 * loggers all read the current item through _itemConfigurator, so NextTrial must set trialIndex
 * and call UpdateConfiguration before the views are configured. Logging goes in three steps:
 * SetupLoggers fills the loggers, each trial is logged and accumulated, and FinalizeLoggers closes
 * the trial log and writes the summary.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using TaskPattern;


namespace EFMatNumberLine
{
    public class EFMatNumberLineTask : GeneralTask
    {

        /// <summary>
        /// The as cast yields null when the framework holds a configurator of another type, and
        /// every later member access would then throw.
        /// </summary>
        protected EFMatNumberLineItemConfigurator _itemConfigurator
            => ItemConfigurator as EFMatNumberLineItemConfigurator;

        protected EFMatNumberLineTaskConfig _taskConfig
            => Config as EFMatNumberLineTaskConfig;

        /// <summary>
        /// Lets the task view show and refresh the progress bar before the trial, when it
        /// implements the lifecycle delegate. The null-conditionals make a missing presenter or a
        /// view without that interface a no-op, and PretrialDone is always reached.
        /// </summary>
        protected override void DoPretrial(ITaskTrial trial)
        {
            (TaskViewPresenter?.TaskView as EFMat.ITrialLifecycleDelegate)?.TrialWillRun(trial);

            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // Reads the datum for the trialIndex that NextTrial last set.
            var currentDatum = _itemConfigurator.Trial();
            ResponseOutput(trialOutput);
            var responderOutput = ResponderOutput(trialOutput) as EFMatNumberLineResponderOutput;
            // -1 is the value stored for the difference and the error when the trial timed out;
            // responseTime gets -1 too.
            var timedOutValue = -1f;
            // Target in answer units: with DecimalPercentage the stored percent is scaled by 1000,
            // so 0.25 gives 250; any other label uses the percent as is.
            var targetValue = _taskConfig.numberSetLabel == EFMatNumberLineDatasetItem.NumberSetLabel.DecimalPercentage
                ? currentDatum.percent * 1000
                : currentDatum.percent;
            // A timeout forces isCorrect to false whatever the answer was; otherwise the
            // difference is final minus target, e.g. 270 - 250 = 20.
            return new EFMatNumberLineTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                selectedPercent = responderOutput.selectedAnswer,
                targetValue = targetValue,
                targetPercent = currentDatum.percent,
                firstAnswer = responderOutput.firstAnswer,
                finalAnswer = responderOutput.finalAnswer,
                stimAndAnswerDifference = responderOutput.timedOut ? timedOutValue : responderOutput.finalAnswer - targetValue,
                percentageAbsoluteError = responderOutput.timedOut ? timedOutValue : PercentAbsoluteError(responderOutput.finalAnswer, targetValue),
                firstClick = responderOutput.firstClick,
                responseTime = responderOutput.timedOut ? -1 : responderOutput.responseTime,
                isCorrect = !responderOutput.timedOut && IsCorrect(responderOutput.finalAnswer, targetValue),
                perfectAnswer = responderOutput.selectedAnswer - currentDatum.percent == 0,
                timeOut = responderOutput.timedOut
            };
        }

        /// <summary>
        /// Error as a percent of the line's maximum: |(selected - answer) / numberLineMax * 100|.
        /// Example: 47 against 40 on a line to 100 gives 7, and 270 against 250 on a line to 1000
        /// gives 2.
        /// </summary>
        public float PercentAbsoluteError(float percentSelected, float percentAnswer)
        {
            return Mathf.Abs((percentSelected - percentAnswer) / _itemConfigurator.Stim.numberLineMax * 100);
        }

        private bool IsCorrect(float selectedValue, float correctAnswer)
        {
            // The bound is inclusive: an error of exactly 10 counts as correct, while 10.5 does
            // not.
            return PercentAbsoluteError(selectedValue, correctAnswer) <= 10f;
        }

        /// <summary>
        /// Feedback carries the correct and selected spots for the marks and the progress fraction
        /// that the task view stores for the next trial.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput,
            ITaskTrialResult trialResult)
        {
            var currentTrialResult = trialResult as EFMatNumberLineTaskTrialResult;
            return new EFMatNumberLineFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatNumberlineTimingConfig,
                isCorrect = currentTrialResult.isCorrect,
                selectedPercent = currentTrialResult.selectedPercent,
                targetPercent = currentTrialResult.targetPercent,
                isTimeout = currentTrialResult.timeOut,
                progress = Progress(),
            };
        }

        /// <summary>
        /// Fraction of the dataset done, counting the current trial. Index 4 of 10 items gives 5/10
        /// = 0.5, and the last index gives 1. This needs Algorithm to be a SimpleSequenceAlgorithm.
        /// </summary>
        private float Progress()
        {
            var value = (Algorithm as SimpleSequenceAlgorithm).GetValue();
            var sequenceIndex = (value as SimpleSequenceAlgorithmValue).SequenceIndex;
            return (sequenceIndex + 1f) / _taskConfig.dataset.Count;
        }

        /// <summary>
        /// Reuses the same trial object and only reconfigures its views for the next item.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            SimpleSequenceAlgorithmValue nextValue = algorithmValue as SimpleSequenceAlgorithmValue;

            // The index must be set before UpdateConfiguration, because Stim, which both view
            // configs read, reflects it only after the update.
            _itemConfigurator.trialIndex = nextValue.SequenceIndex;
            _itemConfigurator.UpdateConfiguration();
            // Null-conditionals skip a trial that has no response or stimulus view.
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            return currentTrial;
        }

        /// <summary>
        /// Virtual so a subclass can add fields to the stimulus config; both configs share the same
        /// timing object.
        /// </summary>
        protected virtual EFMatNumberLineStimulusViewConfig NextStimulusViewConfig()
        {
            var timingConfig = _taskConfig.TimingConfig as EFMatNumberlineTimingConfig;
            return new EFMatNumberLineStimulusViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = timingConfig
            };
        }

        protected virtual EFMatNumberLineResponseViewConfig NextResponseViewConfig()
        {
            var timingConfig = _taskConfig.TimingConfig as EFMatNumberlineTimingConfig;
            return new EFMatNumberLineResponseViewConfig
            {
                timingConfig = timingConfig,
                itemConfig = _itemConfigurator.Stim,
                useSubmit = _taskConfig.useSubmit
            };
        }

        #region LogHandling
        /// <summary>
        /// Start time and log name are set on both loggers every time. The stage info, the
        /// reaction-time flag and the script context come from the logging meta only when the
        /// config has one.
        /// </summary>
        protected override void SetupLoggers()
        {
            (TrialLogger as EFMat.EFMatTrialLogger).startTime = OldEFMatPresentationTime;
            (TrialLogger as EFMat.EFMatTrialLogger).logName = "NumberLine";
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).startTime = OldEFMatPresentationTime;
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).logName = "NumberLine";

            var loggingMeta = (_taskConfig as EFMat.IEFMatHasLoggingMeta)?.LoggingMeta;
            if (loggingMeta == null)
            {
                return;
            }

            (TrialLogger as EFMat.EFMatTrialLogger).serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            (TrialLogger as EFMat.EFMatTrialLogger).includeFeedbackTimeInReactionTime = loggingMeta.includeFeedbackTimeInReactionTime;
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        /// <summary>
        /// The configurator and the config are handed over before AddResults so the logger can read
        /// the current item.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatNumberLineTrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            (TrialLogger as EFMat.EFMatTrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// The config is passed first so that AddResults can use task settings.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatNumberLineAccumulator).SetTaskConfig(_taskConfig);
            (TaskAccumulator as EFMat.EFMatAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// The trial log is closed first, then the summary logger receives the accumulator's
        /// totals.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMat.EFMatTrialLogger).EndTrialLogger();

            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).Finalize((TaskAccumulator as EFMat.EFMatAccumulator).Output());
        }
        #endregion
    }
}
