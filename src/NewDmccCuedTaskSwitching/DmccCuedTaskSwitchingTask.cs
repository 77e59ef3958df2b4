/*
 * Runs each trial of the new cued task switching on its trial sequence controller. NextTrial
 * advances the item configurator and hands the trial its config (the task's timing and the
 * item's answer) and the two views theirs. EvaluateTrial scores the sequence's answer through the
 * dataset's evaluator; a probe left unanswered in time records response 0. The loggers and
 * accumulator get each result through the old task's logging part, under the log name
 * "NewDmccCuedTaskSwitching".
 */
using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public partial class DmccCuedTaskSwitchingTask : CoreTask
    {
        private const string LogName = "NewDmccCuedTaskSwitching";

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = (algorithmValue as InfiniteSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult,
            });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }

            currentTrial.Configure(new DmccCuedTaskSwitchingTaskTrialConfig
            {
                timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig,
                CorrectResponse = _itemConfigurator.Trial.correct,
                CorrectTimeOut = false
            });
            currentTrial.StimulusView().SetConfig(new DmccCuedTaskSwitchingStimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
            currentTrial.ResponseView().SetConfig(new DmccCuedTaskSwitchingResponseViewConfig
            {
                taskConfig = _taskConfig,
                itemConfig = _itemConfigurator.ResponseConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig
            });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ResponseStepResult<int> answer = (SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<int>).Response;
            int response = answer.TimedOut ? 0 : answer.Value;
            return new DmccCuedTaskSwitchingTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = answer.StartTime,
                responseStartTimeHW = answer.StartTimeHardware,
                responseTime = answer.ResponseTime,
                responseTimeHW = answer.ResponseTimeHardware,
                response = response,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response),
                timedOut = answer.TimedOut
            };
        }
    }
}
