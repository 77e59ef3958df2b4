/*
 * Runs the magnitude comparison task. Each trial builds a stimulus config from the configurator's
 * left and right items, judges the response by the value on the tapped side, marks switch trials
 * and builds feedback properties. Switch detection carries the previous and current "left is
 * smaller" flags across trials, so trials must be evaluated in order. Logging hands item data to
 * the trial logger and the accumulator before each add, and it finalizes the summary with the
 * accumulator's output.
 */
using EFMat;
using TaskPattern;
using EFMatComparison;
using UnityEngine;


namespace EFMatMagnitude
{
    public class EFMatMagnitudeTask : EFMatComparisonTask
    {
        
        /// <summary>
        /// Compared across consecutive trials to mark switch trials; both flags start false.
        /// </summary>
        private bool previousProblemLeftIsSmaller = false;
        private bool currentProblemLeftIsSmaller = false;
        
        protected override EFMatComparisonStimulusViewConfig NextStimulusViewConfig()
        {
            EFMatMagnitudeItemConfigurator itemConfigurator = _itemConfigurator as EFMatMagnitudeItemConfigurator;

            return new EFMatMagnitudeStimulusViewConfig
            {
                timingConfig = _taskConfig.TimingConfig as EFMatComparisonTimingConfig,
                stimConfigLeft = itemConfigurator.StimulusLeft,
                stimConfigRight = itemConfigurator.StimulusRight
            };
        }
        
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {

            EFMatMagnitudeItemConfigurator itemConfigurator = _itemConfigurator as EFMatMagnitudeItemConfigurator;

            itemConfigurator.Trial();
            
            ResponseOutput(trialOutput);
            EFMatMagnitudeResponderOutput responderOutput = ResponderOutput(trialOutput) as EFMatMagnitudeResponderOutput;
            
            float selectedStim = 0.0f;

            float num1 = itemConfigurator.Trial().numberPair.Number1Value;
            float num2 = itemConfigurator.Trial().numberPair.Number2Value;

            // Example: trial 0 with 3 and 5 sets current to true and cannot be a switch. Trial 1
            // with 8 and 2 shifts true into previous and sets current to false, so it counts as a
            // switch. Equal values count as left not smaller.
            if (itemConfigurator.trialIndex > 0)
            {
              previousProblemLeftIsSmaller = currentProblemLeftIsSmaller;
              currentProblemLeftIsSmaller = num1 < num2 ? true : false;
            }
            else
            {
              currentProblemLeftIsSmaller = num1 < num2 ? true : false; 
            }
            
            // Index 0 judges the left value; any other index, including -1 after a timeout, judges
            // the right, though a timeout is marked incorrect regardless.
            if (responderOutput.tappedIndex == 0)
            {
                selectedStim = num1;
            }
            else
            {
                selectedStim = num2;
            }

            Debug.Log(_taskConfig.useSubmit);
            
            return new EFMatMagnitudeTaskTrialResult
            {
                presentationTime = OldEFMatPresentationTime,
                responseTime = responderOutput.timedOut ? responderOutput.startTime : responderOutput.responseTime,
                isCorrect = !responderOutput.timedOut && itemConfigurator.IsCorrect(selectedStim),
                timedOut = responderOutput.timedOut,
                isSwitchTrial = itemConfigurator.trialIndex == 0 ? false : previousProblemLeftIsSmaller == currentProblemLeftIsSmaller ? false : true
            };
        }
        
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            EFMatMagnitudeTaskTrialResult result = trialResult as EFMatMagnitudeTaskTrialResult;
            
            return new EFMatComparisonFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatComparisonTimingConfig,
                useSubmit = _taskConfig.useSubmit,
                selectedIndex = responseOutput.SelectedInt,
                isCorrect = result.isCorrect,
                isPractice = false,
                timedOut = result.timedOut,
                progress = Progress()
            };
        }

        protected override void SetupLoggers()
        {

            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = "MagnitudeComparison";
            
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "MagnitudeComparison";

            // Without logging meta, only the names and start times are set here; stage info, the
            // feedback-time flag and the script context are left unset.
            EFMatLoggingMeta loggingMeta = (_taskConfig as IEFMatHasLoggingMeta)?.LoggingMeta;

            if (loggingMeta == null)
            {
                return;
            }

            TrialLogger.serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = loggingMeta.includeFeedbackTimeInReactionTime;
            TaskSummaryLogger.serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatMagnitudeTrialLogger).SetItemConfig(_itemConfigurator as EFMatMagnitudeItemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }
        
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatMagnitudeAccumulator).SetTrialData(_itemConfigurator.Trial());
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }
        
        protected override void FinalizeLoggers()
        {
            TrialLogger.EndTrialLogger();
            // The summary logger may be null, and then only the trial logger is ended.
            TaskSummaryLogger?.Finalize(TaskAccumulator.Output());
        }
    }
}
