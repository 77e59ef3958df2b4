/*
 * Runs each trial of the new cue-probe task on its trial sequence controller. NextTrial advances
 * the item configurator and hands the trial its config (the item and the task's timing) and the
 * two views theirs. EvaluateTrial scores the sequence's two answers: the trial is correct when
 * both the cue's and the probe's answer are, and timed out when the probe got no answer in time
 * (its response is then 0). The loggers and accumulator get each result as the old task's do,
 * under the log name "NewDmccAxCpt".
 */
using CoreSequence;
using NewJalvotia.Core;
using TaskPattern;

namespace NewDmccAxCpt
{
    public class DmccAxCptTask : CoreTask
    {
        private DmccAxCptItemConfigurator _itemConfigurator => ItemConfigurator as DmccAxCptItemConfigurator;
        private DmccAxCptTaskConfig _taskConfig => Config as DmccAxCptTaskConfig;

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

            var trialConfig = (DmccAxCptTaskTrialConfig)_itemConfigurator.TaskTrialConfig;
            trialConfig.timingConfig = _taskConfig.TimingConfig as DmccAxCptTimingConfig;
            trialConfig.item = _itemConfigurator.Trial;
            currentTrial.Configure(trialConfig);
            currentTrial.StimulusView().SetConfig(new DmccAxCptStimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
            currentTrial.ResponseView().SetConfig(new DmccAxCptResponseViewConfig { itemConfig = _itemConfigurator.ResponseConfig });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = SequenceOutput(trialOutput) as DmccAxCptTrialSequenceOutput;
            var stim = trial.StimulusView() as DmccAxCptStimulusView;
            ResponseStepResult<int> cue = output.CueResponse;
            ResponseStepResult<int> probe = output.ProbeResponse;
            int firstResponse = cue.TimedOut ? 0 : cue.Value;
            int response = probe.TimedOut ? 0 : probe.Value;
            DmccAxCptTrialEvaluator evaluator = _taskConfig.dataset.Evaluator;
            return new DmccAxCptTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = cue.StartTime,
                firstResponseTime = cue.ResponseTime,
                probeResponseStartTime = probe.StartTime,
                responseTime = probe.ResponseTime,
                firstResponse = firstResponse,
                secondResponse = response,
                response = response,
                timedOut = probe.TimedOut,
                isCorrect = evaluator.EvaluateCue(_itemConfigurator.Trial, firstResponse) && evaluator.EvaluateProbe(_itemConfigurator.Trial, response),
                presentCueTime = stim.presentCue,
                presentBorderTime = stim.presentBorder,
                presentProbeTime = stim.presentProbe,
                mindWanderingResponse = -1,
            };
        }

        /// <summary>
        /// Both loggers share the start time and log name; the stage and scripting info come from
        /// the config's PartLoggingMeta, when it has one.
        /// </summary>
        protected override void SetupLoggers()
        {
            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = "NewDmccAxCpt";
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "NewDmccAxCpt";

            PartLoggingMeta meta = _taskConfig.LoggingMeta as PartLoggingMeta;
            if (meta == null)
            {
                return;
            }
            TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
            TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as DmccAxCptTrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as DmccAxCptAccumulator).SetTaskConfig(_taskConfig);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            TrialLogger.EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
