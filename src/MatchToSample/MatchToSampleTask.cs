/*
 * Runs the match-to-sample trial loop on the core task, the way the listening task (ChegssTask)
 * runs its own. NextTrial advances the item configurator and stops when the trial cap is reached
 * or no item is left; it then feeds the last result to the difficulty algorithm, when that is
 * on, and builds the trial, response-view and stimulus-view configs from the configurator's
 * current item. After a trial runs, EvaluateTrial turns the sequence output into a result scored
 * by the dataset's evaluator (a timeout as an empty response), which the feedback properties,
 * the trial logger and the accumulator take.
 */
using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleTask : CoreTask
    {
        private MatchToSampleItemConfigurator _itemConfigurator => ItemConfigurator as MatchToSampleItemConfigurator;
        private MatchToSampleTaskConfig _taskConfig => Config as MatchToSampleTaskConfig;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (SimpleResponseTrialSequenceOutput<string>)SequenceOutput(trialOutput);
            string response = output.Response.TimedOut ? "" : output.Response.Value;
            return new MatchToSampleTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = response,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.Trial, response),
                timedOut = output.Response.TimedOut,
                correctResponse = _itemConfigurator.Trial.correctResponse
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (MatchToSampleTaskTrialResult)trialResult;
            return new MatchToSampleFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig
            };
        }

        /// <summary>
        /// The trial cap applies only when terminateAfterNTrials is positive and no difficulty
        /// algorithm is in use; running out of items ends the task either way.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = index,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (index == _taskConfig.terminateAfterNTrials && _taskConfig.terminateAfterNTrials > 0 && !_taskConfig.useDifficultyAlgorithm)
            {
                return null;
            }
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }
            if (_taskConfig.useDifficultyAlgorithm && TrialResult != null)
            {
                _taskConfig.difficultyAlgorithm.SubmitTrialResult(((MatchToSampleTaskTrialResult)TrialResult).isCorrect);
            }

            currentTrial.Configure(new MatchToSampleTaskTrialConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig,
                disableResponseDuringStim = _taskConfig.disableResponseDuringStim,
                CorrectResponse = _itemConfigurator.Trial.correctResponse,
                CorrectTimeOut = _itemConfigurator.Trial.correctResponse == ""
            });
            currentTrial.ResponseView()?.SetConfig(new MatchToSampleResponseViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = (float)_taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = (float)_taskConfig.disabledResponseButtonOpacity,
                feedbackSettings = _taskConfig.feedbackSettings,
                useFeedbackContinueButton = _taskConfig.useFeedbackContinueButton,
                useSubmitButton = _taskConfig.useSubmitButton,
                submitButtonText = _taskConfig.submitButtonText,
                enableSkip = _taskConfig.enableSkip,
                skipKey = _taskConfig.skipButtonKey,
                responseOptions = _taskConfig.ResponseOptions
            });
            currentTrial.StimulusView()?.SetConfig(new MatchToSampleStimulusViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig,
                stimulusOptions = _taskConfig.StimulusOptions
            });
            return currentTrial;
        }

        protected override void SetupLoggers()
        {
            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = "MatchToSample";
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "MatchToSample";
            if (_taskConfig.LoggingMeta is PartLoggingMeta loggingMeta)
            {
                TrialLogger.serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
                TrialLogger.includeFeedbackTimeInReactionTime = loggingMeta.includeFeedbackTimeInReactionTime;
                TaskSummaryLogger.serializedScriptContext = loggingMeta.serializedScriptingContext;
            }
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((MatchToSampleTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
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
