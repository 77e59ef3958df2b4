/*
 * Runs the listening task's trial loop on top of the core task. NextTrial advances the shared item
 * configurator and stops when the trial cap is reached or no item is left. It then feeds the last
 * result to the difficulty algorithm and builds the trial, response-view and stimulus-view configs
 * from the configurator's current item. After a trial runs, EvaluateTrial turns the sequence
 * output into a ChegssTaskTrialResult scored by the dataset's evaluator. That result then flows
 * into the feedback properties, the trial logger and the accumulator.
 */
using UnityEngine;

namespace Chegss
{
    public class ChegssTask : NewMuri.Core.CoreTask
    {
        ChegssItemConfigurator _itemConfigurator => ItemConfigurator as ChegssItemConfigurator;
        ChegssTaskConfig _taskConfig => Config as ChegssTaskConfig;
        
        // Logical Overrides
        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial,
            TaskPattern.ITaskTrialOutput trialOutput)
        {
            // The sequence controllers build SimpleResponseTrialSequenceOutput<string>, so this
            // cast matches what they produce. A timed-out response is stored as an empty string,
            // while its timing fields are kept.
            var output =
                (CoreSequence.SimpleResponseTrialSequenceOutput<string>) SequenceOutput(trialOutput);
            return new ChegssTaskTrialResult()
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = output.Response.TimedOut ? "" : output.Response.Value,
                isCorrect = IsCorrect(output.Response.Value, output.Response.TimedOut),
                timedOut = output.Response.TimedOut,
                correctResponse = _itemConfigurator.Trial.correctResponse
            };
        }
        
        private bool IsCorrect(string selectedValue, bool timedOut)
        {
            if (timedOut)
            {
                // Timeouts are evaluated as an empty response
                selectedValue = "";
            }
            // The verdict comes entirely from the dataset's evaluator for the current trial. An
            // item whose correctResponse is empty is the one flagged CorrectTimeOut, so its
            // expected answer is the same empty string a timeout passes in.
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.Trial, selectedValue);
        }

        protected override TaskPattern.ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(
            TaskPattern.ITaskTrialOutput trialOutput, TaskPattern.ITaskTrialResult trialResult)
        {
            var trialResultTyped = trialResult as ChegssTaskTrialResult;
            return new ChegssFeedbackProperties
            {
                isCorrect = trialResultTyped.isCorrect,
                isTimeout = trialResultTyped.timedOut,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig
            };
        }

        /// <summary>
        /// Order matters here. The configurator receives the previous trial's output before any
        /// stop check. The difficulty algorithm gets the previous correctness before the configs
        /// are built, so the noise volume in the new stimulus config already reflects the latest
        /// answer. On the first call TrialResult is null and nothing is submitted.
        /// </summary>
        protected override TaskPattern.ITaskTrial NextTrial(TaskPattern.ITaskTrial currentTrial,
            TaskPattern.ITaskAlgorithmValue algorithmValue)
        {
            // Configure the next item (in case the trial requires it - e.g. a dynamic task)
            _itemConfigurator.UpdateConfiguration(new TaskPattern.GeneralTaskItemConfiguratorParams()
            {
                trialIndex = ((TaskPattern.InfiniteSequenceAlgorithmValue) algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });

            // If we're on the last trial, abort
            if (((TaskPattern.InfiniteSequenceAlgorithmValue) algorithmValue).SequenceIndex ==
                _taskConfig.terminateAfterNTrials && _taskConfig.terminateAfterNTrials > 0
                                                  && _taskConfig.useDifficultyAlgorithm == false)
            {
                // The cap applies only when terminateAfterNTrials is positive and no difficulty
                // algorithm is in use. For example, with 20, the call whose SequenceIndex equals
                // 20 returns null instead of a trial.
                return null;
            }
            
            // Configure the task item (trial)
            if (!_itemConfigurator.HasTrial)
            {
                // Running out of items returns null the same way, whatever the cap or algorithm
                // settings.
                return null;
            }

            if (_taskConfig.useDifficultyAlgorithm && TrialResult != null)
            {
                // Submission happens after both stop checks, so when either check returns null the
                // last answer is never submitted.
                _taskConfig.difficultyAlgorithm.SubmitTrialResult(((ChegssTaskTrialResult)TrialResult).isCorrect);
            }

            // The same trial object is reconfigured and returned each time. The ?. calls skip a
            // missing response or stimulus view.
            currentTrial.Configure(NextTrialConfig());
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            return currentTrial;
        }
        
        #region SubConfigs

        /// <summary>
        /// All three configs read _itemConfigurator.Stim, so they are valid only after
        /// UpdateConfiguration has run in NextTrial.
        /// </summary>
        protected virtual ChegssTaskTrialConfig NextTrialConfig()
        {
            // CorrectTimeOut is true exactly when the item's correctResponse is the empty string,
            // which is the value a timeout is scored with.
            return new ChegssTaskTrialConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
                CorrectResponse = _itemConfigurator.Trial.correctResponse,
                CorrectTimeOut = _itemConfigurator.Trial.correctResponse==""
            };
        }
        
        protected virtual ChegssStimulusViewConfig NextStimulusViewConfig()
        {
            // noiseVolume is computed when this config is built, so it uses the difficulty as it
            // stands after the latest SubmitTrialResult.
            return new ChegssStimulusViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
                stimulusOptions = _taskConfig.StimulusOptions,
                noiseVolume = DifficultyVolumeHelper(),
            };
        }
        
        protected virtual ChegssResponseViewConfig NextResponseViewConfig()
        {
            // The opacities are stored as doubles in the task config and narrowed to float here.
            return new ChegssResponseViewConfig()
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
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
            };
        }

        #endregion
        
        #region Loggers

        protected override void SetupLoggers()
        {
            // Both loggers get the same start time and log name. This part runs even when no
            // logging meta is set.
            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = "Chegss";
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "Chegss";
            
            // The as-cast means a missing meta and a meta of another type both return early. In
            // that case stage info, the feedback-time flag and the script context are not
            // assigned.
            var loggingMeta = _taskConfig?.LoggingMeta as NewMuri.Core.PartLoggingMeta;
            if (loggingMeta == null)
            {
                return;
            }
            TrialLogger.serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = loggingMeta.includeFeedbackTimeInReactionTime;
            TaskSummaryLogger.serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(TaskPattern.ITaskTrialOutput trialOutput)
        {
            var trialLogger = TrialLogger as ChegssTrialLogger;
            // The logger is given the configurator and config before AddResults so it can read the
            // current item. AddResults receives the stored TrialResult property, not a parameter.
            trialLogger.SetConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(TaskPattern.ITaskTrialResult taskTrialResult,
            TaskPattern.ITaskTrialOutput trialOutput)
        {
            var chegssAccumulator = TaskAccumulator as ChegssAccumulator;
            // Config and configurator are set again on every call, always before AddResults.
            chegssAccumulator.SetTaskConfig(_taskConfig);
            chegssAccumulator.SetConfigurator(_itemConfigurator);
            
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }
        
        protected override void FinalizeLoggers()
        {
            // The trial logger is closed first; then the summary is written from the accumulator's
            // Output().
            TrialLogger.EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
        
        #endregion

        // For example, beginner difficulty sets volume of background noise to 0.3Vol while max difficulty is 1Vol
        protected float DifficultyVolumeHelper()
        {
            // Difficulty maps linearly, so difficulty 1 gives MinimumVolume and MaximumDifficulty
            // gives 1. With MinimumVolume 0.3 and MaximumDifficulty 8, increment is 0.7 / 7 = 0.1
            // and intercept is 0.2, so difficulty 4 gives 0.6. Any other algorithm type, or the
            // algorithm switched off, falls back to the fixed noiseVolume.
            if (_taskConfig.useDifficultyAlgorithm && _taskConfig.difficultyAlgorithm is Stimuli.ChegssStandardAlgorithm)
            {
                var increment =
                    (1- ((Stimuli.ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MinimumVolume) / (((Stimuli.ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MaximumDifficulty - 1);
                var intercept = ((Stimuli.ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MinimumVolume - increment;

                return (float) (increment * ((Stimuli.ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).Difficulty
                    + intercept);
            }
            return _taskConfig.noiseVolume;
        }

    }
}
