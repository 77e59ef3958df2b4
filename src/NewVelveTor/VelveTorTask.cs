/*
 * Turns each configured Stroop-squared item into a trial, scores the response it collects, and
 * passes the result to the loggers and an accumulator. NextTrial first advances the item
 * configurator with the sequence index and the previous output and result. It then builds the
 * trial, stimulus and response configs from the configurator's current item and the task config.
 * After the trial runs, EvaluateTrial reads the integer response from the sequence output and asks
 * the dataset's evaluator whether it fits the current trial config. Each trial is then logged and
 * accumulated, and FinalizeLoggers hands the accumulated output to the summary logger.
 */
using CoreSequence;
using EFMat;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewVelveTor
{
    public class VelveTorTask : CoreTask
    {
        /// <summary>
        /// Both accessors cast the inherited objects on every read and yield null if those objects
        /// are of another type.
        /// </summary>
        protected VelveTorItemConfigurator _itemConfigurator => ItemConfigurator as VelveTorItemConfigurator;
        protected VelveTorTaskConfig _taskConfig => Config as VelveTorTaskConfig;
        
        
        /// <summary>
        /// Copies the software and hardware timings from the response into a new result. A
        /// timed-out trial records response 0 whatever value the response carries. isCorrect and
        /// timedOut are fields inherited from the base result.
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            SimpleResponseTrialSequenceOutput<int> output = (SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput);
            
            return new VelveTorTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = output.Response.TimedOut ? 0 : output.Response.Value,
                isCorrect = IsCorrect(output.Response.Value, output.Response.TimedOut),
                timedOut = output.Response.TimedOut
            };
        }

        /// <summary>
        /// Scores against the configurator's current trial config, so it must run before NextTrial
        /// advances the configurator. A timeout is scored as the value 0, and NextTrialConfig sets
        /// CorrectTimeOut for items whose correct value is 0 or less.
        /// </summary>
        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            if (timedOut)
            {
                selectedValue = 0;
            }
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
        }

        /// <summary>
        /// Feedback reuses the correctness and timeout flags of the result just evaluated and
        /// shares the task's timing config.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            VelveTorTaskTrialResult result = trialResult as VelveTorTaskTrialResult;
            
            return new VelveTorFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig
            };
        }

        /// <summary>
        /// The configurator is updated first because every Next...Config method below reads its
        /// current item. For example, an InfiniteSequenceAlgorithmValue with SequenceIndex 3 passes
        /// trialIndex 3, together with the last trial's output and result.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            GeneralTaskItemConfiguratorParams parameters = new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };
            
            _itemConfigurator.Update(parameters);

            // When the configurator holds no item after the update, the method returns null and
            // does not configure the trial.
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            
            currentTrial.Configure(NextTrialConfig());
            
            // The null-conditional calls leave a trial that has no response or stimulus view
            // unconfigured rather than throwing.
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            (currentTrial as VelveTorTaskTrial).keyboardInputConfig = _taskConfig.KeyboardConfig;
            
            return currentTrial;
        }
        
        /// <summary>
        /// CorrectTimeOut is derived from the item's correct value. For example, correct 2 gives
        /// CorrectResponse 2 and CorrectTimeOut false, while correct 0 gives CorrectTimeOut true.
        /// </summary>
        protected virtual VelveTorTaskTrialConfig NextTrialConfig()
        {
            return new VelveTorTaskTrialConfig
            {
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                CorrectResponse = _itemConfigurator.TrialConfig.correct,
                CorrectTimeOut = _itemConfigurator.TrialConfig.correct <= 0
            };
        }
        
        protected virtual VelveTorStimulusViewConfig NextStimulusViewConfig()
        {
            return new VelveTorStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                stimulusVerticalOffset = _taskConfig.stimulusVerticalOffset
            };
        }
        
        /// <summary>
        /// Button opacities and feedback settings come straight from the task config. The same
        /// keyboard config is also placed on the trial in NextTrial.
        /// </summary>
        protected virtual VelveTorResponseViewConfig NextResponseViewConfig()
        {
            return new VelveTorResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = _taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = _taskConfig.disabledResponseButtonOpacity,
                feedbackSettings = _taskConfig.feedbackSettings
            };
        }
        
        /// <summary>
        /// The log names and the summary start time are set even when there is no logging meta.
        /// Stage info, the reaction-time feedback flag and the scripting context are copied only
        /// when LoggingMeta is present.
        /// </summary>
        protected override void SetupLoggers()
        {
            ((EFMatTrialLogger)TrialLogger).logName = "NewVelveTor";
            ((EFMatSummaryLogger)TaskSummaryLogger).startTime = OldEFMatPresentationTime;
            ((EFMatSummaryLogger)TaskSummaryLogger).logName = "NewVelveTor";

            PartLoggingMeta logging = (PartLoggingMeta)_taskConfig?.LoggingMeta;
            
            if (logging == null)
            {
                return;
            }
            
            ((EFMatTrialLogger)TrialLogger).serializedStageInfo = logging.serializedBatteryStageInfo;
            ((EFMatTrialLogger)TrialLogger).includeFeedbackTimeInReactionTime = logging.includeFeedbackTimeInReactionTime;
            ((EFMatSummaryLogger)TaskSummaryLogger).serializedScriptContext = logging.serializedScriptingContext;
        }

        /// <summary>
        /// The logger receives the configurator and task config before the results, so it can read
        /// the item that produced this trial.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((VelveTorTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            ((VelveTorTrialLogger)TrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// The accumulator receives the task config again before each result is added.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((VelveTorAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            ((VelveTorAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// The summary is built from the accumulator's output, so every trial must already have
        /// passed through AddResultsToAccumulator.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            ((VelveTorTrialLogger)TrialLogger).EndTrialLogger();
            ((VelveTorSummaryLogger)TaskSummaryLogger).Finalize(((VelveTorAccumulator)TaskAccumulator).Output());
        }
    }
}
