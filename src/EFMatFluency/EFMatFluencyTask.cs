/*
 * Runs the timed arithmetic-fluency trials on top of the congruency task. For each sequence index,
 * NextTrial asks the item configurator for the next problem and then configures the trial and both
 * of its views. After the child responds, the keypad answer and its timings become a trial result,
 * feedback properties and log entries. The item configurator and the task config are the shared
 * state that every step reads, so UpdateConfiguration in NextTrial must run before EvaluateTrial,
 * feedback and logging read its Trial. DoPretrial starts the whole-task countdown once, and
 * ShouldAbortTask ends the task when that countdown runs out.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;
using EFMatCongruency;

namespace EFMatFluency
{
    public class EFMatFluencyTask : EFMatCongruencyTask
    {
        /// <summary>
        /// Typed views of the base class's configurator and config. They are null if the base holds
        /// another type, and the methods below then throw a NullReferenceException on first use.
        /// </summary>
        protected EFMatFluencyItemConfigurator _itemConfigurator => ItemConfigurator as EFMatFluencyItemConfigurator;
        protected EFMatFluencyTaskConfig _taskConfig => Config as EFMatFluencyTaskConfig;

        protected override ITaskTrialConfig NextTrialConfig()
        {
            // Each trial gets a fresh config whose only content is the task's timing config. The
            // sequence controllers read their step durations from it.
            return new EFMatFluencyTrialConfig() { timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig };
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // Reads the keypad answer produced by the sequence controller's response step. The
            // cast assumes the trial ran a controller whose output is
            // SimpleResponseTrialSequenceOutput<int>.
            ResponseStepResult<int> result = ((SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput)).Response;
            bool timedOut = result.TimedOut;
            int selectedInt = result.Value;
            double presentationTime = (trial.StimulusView() as ITaskStimulusTimesSource).GetPresentationTime();
            double responseTime = result.ResponseTime;
            // Reaction time is measured from when the stimulus was shown. For example, a
            // presentation at 12.0 and a response at 13.4 give 1.4, in the same units.
            double reactionTime = responseTime - presentationTime;
            int correctAnswer = _itemConfigurator.Trial.answer;

            // Correctness is computed before the timeout check, so a timed-out trial is scored
            // against whatever Value the response step holds. Only the times are replaced.
            bool isCorrect = IsCorrect(selectedInt, correctAnswer);

            if(timedOut)
            {
                // -1 marks the times of a timed-out trial, so they are never read as a real
                // interval.
                reactionTime = -1;
                responseTime = -1;
            }

            // The response view supplies the answer options it showed, and these are stored as one
            // string.
            EFMatFluencyResponseView view = (EFMatFluencyResponseView)trial.ResponseView();
            return new EFMatFluencyTaskTrialResult
            {
                num1 = _itemConfigurator.Trial.num1,
                num2 = _itemConfigurator.Trial.num2,
                operationSymbol = _itemConfigurator.Trial.operationSymbol,
                setOfAnswerOptions = view.GetAnswerOptions(),
                selectedAnswer = selectedInt,
                correctAnswer = correctAnswer,
                trialStartTime = OldEFMatPresentationTime,
                presentationTime = presentationTime,
                responseTime = responseTime,
                reactionTime = reactionTime,
                timedOut = timedOut,
                isCorrect = isCorrect,
            };
        }

        /// <summary>
        /// Plain equality between the chosen keypad value and the configured answer.
        /// </summary>
        private bool IsCorrect(int selectedInt, int correctAnswer)
        {
            return selectedInt == correctAnswer;
        }

        /// <summary>
        /// Re-reads the same response output as EvaluateTrial and takes isCorrect from the result
        /// already built, so it must run after evaluation. The 0.5 duration is fixed here, and
        /// feedback is never skipped.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            SimpleResponseTrialSequenceOutput<int> seqOutput = (SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput);
            GeneralTaskTrialResult taskTrialResult = trialResult as GeneralTaskTrialResult;
            return new EFMatFluencyFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                duration = 0.5f,
                isCorrect = taskTrialResult.isCorrect,
                selectedSum = seqOutput.Response.Value,
                correctSum = _itemConfigurator.Trial.answer,
                skipFeedback = false
            };
        }

        /// <summary>
        /// Starts the task timer only when it has never been started, has a positive duration and
        /// is not already counting down. The base pretrial is then delayed by itiTime, which
        /// creates the gap between trials.
        /// </summary>
        protected override void DoPretrial(ITaskTrial trial)
        {
            EFMatFluencyTimingConfig timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig;

            EFMatFluencyTaskView view = TaskViewPresenter.TaskView as EFMatFluencyTaskView;
            if(!view.TimerHasBeenStarted() && view.GetTimerDuration() > 0 && !view.TimerAlreadyRunning())
            {
                view.StartTimer();
            }

            CoroutineUtility.RunFunctionAfterTime(timingConfig.itiTime, () => { base.DoPretrial(trial); });
        }

        /// <summary>
        /// True once the timer has been started and has no time left. Before the first start this
        /// stays false, so a task whose timer duration is zero or less never aborts this way.
        /// </summary>
        protected override bool ShouldAbortTask()
        {
            EFMatFluencyTaskView view = TaskViewPresenter.TaskView as EFMatFluencyTaskView;
            return view.TimerHasBeenStarted() && !view.TimerAlreadyRunning();
        }

        /// <summary>
        /// Moves the configurator to the algorithm's sequence index and returns null when no item
        /// is left. Otherwise it reconfigures the same trial object in place.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            SimpleSequenceAlgorithmValue sequenceAlgorithmValue = algorithmValue as SimpleSequenceAlgorithmValue;

            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = sequenceAlgorithmValue.SequenceIndex
            });
    
            if (!_itemConfigurator.HasItemConfigs())
                return null;

            // The trial config is set first, then the view configs, and both views carry the item
            // the configurator just selected. A response view of another type is skipped, while
            // the stimulus view must be an EFMatFluencyStimulusView.
            currentTrial.Configure(NextTrialConfig());

            // set the response view config
            (currentTrial.ResponseView() as EFMatFluencyResponseView)?.SetConfig(NextResponseViewConfig());

            // set the stimulus view config
            (currentTrial.StimulusView() as EFMatFluencyStimulusView).SetConfig(NextStimulusViewConfig());

            return currentTrial;
        }

        /// <summary>
        /// Gives the stimulus view the selected item and the cueTime from the task config.
        /// </summary>
        protected virtual EFMatFluencyStimulusViewConfig NextStimulusViewConfig()
        {
            return new EFMatFluencyStimulusViewConfig
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                itemConfig = _itemConfigurator.StimulusItemConfig,
                cueTime = _taskConfig.cueTime
            };
        }

        /// <summary>
        /// Same item and timing as the stimulus view, but without a cue time.
        /// </summary>
        protected virtual EFMatFluencyResponseViewConfig NextResponseViewConfig()
        {
            return new EFMatFluencyResponseViewConfig
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                itemConfig = _itemConfigurator.StimulusItemConfig
            };
        }

        #region Loggers
        /// <summary>
        /// Both loggers get the same start time plus their own log names. Stage info and script
        /// context are copied only when the config carries logging meta, and are left untouched
        /// otherwise.
        /// </summary>
        protected override void SetupLoggers()
        {
            (TrialLogger as EFMat.EFMatTrialLogger).startTime = OldEFMatPresentationTime;
            (TrialLogger as EFMat.EFMatTrialLogger).logName = "MathFluency_Trial";
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).startTime = OldEFMatPresentationTime;
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).logName = "MathFluency";

            EFMat.EFMatLoggingMeta loggingMeta = (_taskConfig as EFMat.IEFMatHasLoggingMeta)?.LoggingMeta;
            if (loggingMeta == null)
                return;

            (TrialLogger as EFMat.EFMatTrialLogger).serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        /// <summary>
        /// The configurator is handed to the trial logger before AddResults, so the row is written
        /// with the current problem's data.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatFluencyTrialLogger).SetItemConfig(_itemConfigurator);
            (TrialLogger as EFMat.EFMatTrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// Same order for the accumulator: trial data from the configurator first, then the result.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatFluencyAccumulator).SetTrialData(_itemConfigurator);
            (TaskAccumulator as EFMat.EFMatAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// The trial log is closed first, then the summary is written from the accumulator's
        /// output.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMat.EFMatTrialLogger).EndTrialLogger();
            (TaskSummaryLogger as EFMat.EFMatSummaryLogger).Finalize((TaskAccumulator as EFMat.EFMatAccumulator).Output());

        }
        #endregion
    }
}
