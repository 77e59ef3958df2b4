/*
 * The PASAT task: numbers shown one a trial, the sum of the last two tapped among buttons that
 * show consecutive sums. Before each trial the item configurator moves to the algorithm's index
 * (the task ends when it has no cue left) and the trial's views get the item. The first trial
 * shows only the first number: it needs no answer (the response view answers it by itself), is
 * scored right and shows no feedback, and the accumulator leaves it out of the totals.
 */
using EFMat;
using TaskPattern;

namespace EFMatPasat
{
    public class EFMatPasatTask : GeneralTask
    {
        protected EFMatPasatTaskConfig _taskConfig => Config as EFMatPasatTaskConfig;
        protected EFMatPasatItemConfigurator _itemConfigurator => ItemConfigurator as EFMatPasatItemConfigurator;
        private EFMatPasatTimingConfig _timingConfig => _taskConfig.TimingConfig as EFMatPasatTimingConfig;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams { trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            EFMatPasatItemConfig item = _itemConfigurator.ItemConfig;
            currentTrial.StimulusView().SetConfig(new EFMatPasatStimulusViewConfig { timingConfig = _timingConfig, itemConfig = item });
            currentTrial.ResponseView().SetConfig(new EFMatPasatResponseViewConfig
            {
                timingConfig = _timingConfig,
                itemConfig = item,
                keyboardInputConfig = _taskConfig.keyboardInputConfig
            });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatPasatItemConfig item = _itemConfigurator.ItemConfig;
            EFMatPasatResponderOutput output = ResponderOutput(trialOutput) as EFMatPasatResponderOutput;
            bool timedOut = ResponseOutput(trialOutput).SelectedInt < 0;
            return new EFMatPasatTaskTrialResult
            {
                currentCue = item.currentCueNumber,
                previousNumber = item.previousCueNumber,
                correctSum = item.CorrectSum,
                setOfAnswerOptions = output.answerOptions,
                presentationTime = EFMatNonITIPresentationTime,
                selectedAnswer = timedOut ? -1 : output.selectedAnswer,
                timedOut = timedOut,
                isCorrect = item.IsFirst || !timedOut && output.selectedAnswer == item.CorrectSum
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            EFMatPasatTaskTrialResult result = trialResult as EFMatPasatTaskTrialResult;
            return new EFMatPasatFeedbackProperties
            {
                duration = _timingConfig.feedbackTime,
                isCorrect = result.isCorrect,
                selectedSum = result.selectedAnswer,
                skipFeedback = _itemConfigurator.ItemConfig.IsFirst
            };
        }

        protected override void SetupLoggers()
        {
            EFMatTrialLogger trialLogger = TrialLogger as EFMatTrialLogger;
            EFMatSummaryLogger summaryLogger = TaskSummaryLogger as EFMatSummaryLogger;
            trialLogger.startTime = summaryLogger.startTime = OldEFMatPresentationTime;
            trialLogger.logName = summaryLogger.logName = "EFMatPasat";
            EFMatLoggingMeta loggingMeta = _taskConfig.LoggingMeta;
            if (loggingMeta == null)
            {
                return;
            }
            trialLogger.serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            summaryLogger.serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatPasatTrialLogger).SetItemConfig(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatPasatAccumulator).SetTrialData(_itemConfigurator);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMatTrialLogger).EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }

    /// <summary>
    /// The settings of a PASAT stage: its tasks, the errors that fail the practice, the sums the
    /// answer buttons show (one a button, from minSum to maxSum) and the timing.
    /// </summary>
    public class EFMatPasatTaskConfig : ITaskConfig, IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; } = new EFMatPasatTimingConfig();
        public bool taskOnly;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public int practiceErrorsForRemedial = 2;
        public int minSum = 2;
        public int maxSum = 18;
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }

    /// <summary>
    /// Seconds: how long an answer is waited for, the number shown, and the feedback (the pause
    /// after an answer).
    /// </summary>
    public class EFMatPasatTimingConfig : GeneralTaskTimingConfig
    {
        public float ResponseTime = 3f;
        public float stimDisplayTime = 1f;
        public float feedbackTime = 0.5f;
    }

    public class EFMatPasatTaskTrialResult : GeneralTaskTrialResult
    {
        public int currentCue;
        public int previousNumber;
        public int correctSum;
        public string setOfAnswerOptions;
        public double presentationTime;
        public int selectedAnswer;
    }

    public class EFMatPasatFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public float duration;
        public bool isCorrect;
        public int selectedSum;
        public bool skipFeedback;
    }

    public class EFMatPasatTaskView : EFMatTaskView
    {
    }
}
