/*
 * Scores each finished trial, turns the score into feedback, prepares the next trial and passes
 * results to the loggers. NextTrial calls _itemConfigurator.Update with the previous output and
 * result, then pushes new stimulus, response and keyboard configs into the same trial object.
 * EvaluateTrial and IsCorrect later read the configurator's TrialConfig, so scoring always uses
 * the item picked by the most recent Update. Timing and keyboard settings come from the shared
 * task config, and the trial logger and the accumulator are each given that config before results
 * are added.
 */
using UnityEngine;

using RSG;
using LightJson;
using CoreTP;

using Core.Configs;
using Core.DataSource;
using Core.Dataset;
using Core.Ports;
using Core.Task;
using JALVOTIA.Core;
using JALVOTIA.Core.ContextPort;
using Core.TaskView;
using Core.TaskView.Logging;

using AssetLoader;
using TaskPattern;
using JALVOTIA;
using Algorithm;
using Algorithm.ItemSelector;

namespace VelveTor
{
    // the Task

    ///////////////////////////////////////////////////////////////////////
    public class VelveTorTask : CoreTask
    {
        /// <summary>
        /// Typed view of the base ItemConfigurator; the as cast gives null if a configurator of
        /// another type was supplied.
        /// </summary>
        private VelveTorItemConfigurator _itemConfigurator
                  {
                      get { return ItemConfigurator as VelveTorItemConfigurator; }
                  }
        private VelveTorTaskConfig _taskConfig 
                  {
                      get { return Config as VelveTorTaskConfig; }
                  }
        /// <summary>
        /// Expects the responder output to be a VelveTorResponderOutput, since the as cast otherwise
        /// gives null and the property reads fail. A timed-out trial records response 0 whatever
        /// SelectedInt holds, and it is also scored as 0.
        /// </summary>
        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial,
                                                                      TaskPattern.ITaskTrialOutput trialOutput)
                                                                      
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            VelveTorResponderOutput responderOutput = ResponderOutput(trialOutput) as VelveTorResponderOutput;
            return new VelveTorTaskTrialResult()
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = responderOutput.timedOut ? 0 : responseOutput.SelectedInt,
                isCorrect = IsCorrect(responseOutput.SelectedInt, responderOutput.timedOut),
                timedOut = responderOutput.timedOut
            };
        }

        /// <summary>
        /// A timeout forces the selection to 0 before the dataset's evaluator compares it with the
        /// current TrialConfig. For example, a timed-out trial with selection 2 is judged as if 0
        /// had been chosen.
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
        /// Copies correctness and timeout from the result EvaluateTrial just built. The timing
        /// config is cast with as, so it is null when it is another type.
        /// </summary>
        protected override TaskPattern.ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(TaskPattern.ITaskTrialOutput trialOutput, TaskPattern.ITaskTrialResult trialResult)
        {
            VelveTorTaskTrialResult result = trialResult as VelveTorTaskTrialResult;
            return new VelveTorFeedbackProperties()
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig
            };
        }

        ///////////////////////////////////////////////
        protected override TaskPattern.ITaskTrial NextTrial(TaskPattern.ITaskTrial currentTrial, TaskPattern.ITaskAlgorithmValue algorithmValue)
        {            
            // The trial index comes from the infinite sequence algorithm, and any other algorithm
            // value type makes this direct cast throw. The previous trial's output and result are
            // passed along so the configurator can choose the next item.
            GeneralTaskItemConfiguratorParams configParams = new GeneralTaskItemConfiguratorParams()
            {
                trialIndex = ((TaskPattern.InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult,
            };
            _itemConfigurator.Update(configParams);
            // When no item config is left there is no next trial, and null is returned before any
            // view is touched.
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            
            // Views are optional on the trial, so the null-conditional calls skip a missing one.
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            (currentTrial as VelveTorTaskTrial).keyboardInputConfig = _taskConfig.KeyboardConfig;
            return currentTrial;
        }

        protected virtual VelveTorStimulusViewConfig NextStimulusViewConfig()
        {
            return new VelveTorStimulusViewConfig()
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig
            };
        }

        protected virtual VelveTorResponseViewConfig NextResponseViewConfig()
        {
            return new VelveTorResponseViewConfig()
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig =  _taskConfig.TimingConfig as VelveTorTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig
            };
        }

        /////////////////////////////////////////////
        //LOGGING

        protected override void LogTrialOutput(TaskPattern.ITaskTrialOutput trialOutput)
        {
            ((VelveTorTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            ((VelveTorTrialLogger)TrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// The accumulator is given the current config on every trial, before the result is added.
        /// </summary>
        protected override void AddResultsToAccumulator(TaskPattern.ITaskTrialResult taskTrialResult, TaskPattern.ITaskTrialOutput trialOutput)
        {
            ((VelveTorAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            ((VelveTorAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// Closes the trial logger and hands the accumulator's final Output to the summary logger.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            ((VelveTorTrialLogger)TrialLogger).EndTrialLogger();
            ((VelveTorSummaryLogger)TaskSummaryLogger).Finalize(((VelveTorAccumulator)TaskAccumulator).Output());
        }
    }
}
