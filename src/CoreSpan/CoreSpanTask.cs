/*
 * The span task. Before each trial the item configurator takes the dataset's next sequence (the
 * task ends when there is none) and the stimulus view gets its items; the pretrial shows them one
 * by one, then the trial opens the keyboard. An answer is right when it holds the sequence's
 * numbers, then its letters, each in ascending order; no answer before the trial timeout is a
 * timeout. Each trial goes to the trial logger and the accumulator, whose totals the summary
 * logger writes when the task ends.
 */
using BGC.Utility;
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanTask : GeneralTask
    {
        protected CoreSpanTaskConfig _taskConfig => Config as CoreSpanTaskConfig;
        protected CoreSpanItemConfigurator _itemConfigurator => ItemConfigurator as CoreSpanItemConfigurator;

        private int _trialIndex;
        private double _presentationTime;

        /// <summary>
        /// The index of the current trial in the task, from 0.
        /// </summary>
        public int GetTrialIndex()
        {
            return _trialIndex;
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex;
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = _trialIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }
            currentTrial.StimulusView().SetConfig(_itemConfigurator.StimConfigs);
            return currentTrial;
        }

        /// <summary>
        /// Shows the sequence, the last answer cleared away, before the trial asks for the answer.
        /// </summary>
        protected override void DoPretrial(ITaskTrial trial)
        {
            trial.ResponseView().Dismiss();
            _presentationTime = Epoch.Time;
            (trial.StimulusView() as CoreSpanStimulusView).PresentSequence(() => PretrialDone(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            CoreSpanTrialSequenceOutput output = (trial.ResponseView() as CoreSpanResponseView).Output;
            CoreSpanTrialEvaluator evaluator = _taskConfig.dataset.Evaluator;
            return new CoreSpanTaskTrialResult
            {
                trialNum = _trialIndex + 1,
                sequence = evaluator.GetTargetSequence(),
                response = output.response,
                isCorrect = !output.timedOut && evaluator.Evaluate(output.response),
                isLettersCorrect = evaluator.EvaluateLetters(output.response),
                isNumbersCorrect = evaluator.EvaluateNumbers(output.response),
                timedOut = output.timedOut,
                presentationTime = _presentationTime,
                responseStartTime = output.responseStartTime,
                responseSubmitTime = output.responseSubmitTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            CoreSpanTaskTrialResult result = trialResult as CoreSpanTaskTrialResult;
            return new CoreSpanFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as CoreSpanTimingConfig,
                isCorrect = result.isCorrect,
                isLettersCorrect = result.isLettersCorrect,
                isNumbersCorrect = result.isNumbersCorrect,
                isTimeout = result.timedOut
            };
        }

        protected override void SetupLoggers()
        {
            CoreSpanTrialLogger trialLogger = TrialLogger as CoreSpanTrialLogger;
            CoreSpanSummaryLogger summaryLogger = TaskSummaryLogger as CoreSpanSummaryLogger;
            trialLogger.StartTime = summaryLogger.StartTime = OldEFMatPresentationTime;
            trialLogger.serializedStageInfo = _taskConfig.LoggingMeta?.serializedBatteryStageInfo;
            summaryLogger.serializedScriptContext = _taskConfig.LoggingMeta?.serializedScriptingContext;
            trialLogger.SetConfigurator(_itemConfigurator, _taskConfig);
            summaryLogger.SetTaskConfig(_taskConfig);
            (TaskAccumulator as CoreSpanAccumulator).SetTaskConfig(_taskConfig);
            trialLogger.BeginTrialLogger();
        }

        protected override void FinalizeLoggers()
        {
            (TrialLogger as CoreSpanTrialLogger).EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }

    /// <summary>
    /// The trial's number in its task (from 1), its sequence as shown and the answer typed, how the
    /// answer and its letters and numbers scored, and the Epoch times (ms) of the sequence's start,
    /// the keyboard's opening and the answer.
    /// </summary>
    public class CoreSpanTaskTrialResult : GeneralTaskTrialResult
    {
        public int trialNum;
        public string sequence;
        public string response;
        public bool isLettersCorrect;
        public bool isNumbersCorrect;
        public double presentationTime;
        public double responseStartTime;
        public double responseSubmitTime;
    }
}
