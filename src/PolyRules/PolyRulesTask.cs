/*
 * The PolyRules task. The intro, its task view, shows until its start button is clicked; then
 * each trial shows the rule set's name as a cue, the stimulus and the two candidate answers, and
 * is right when the answer that the rule set chooses for the stimulus is picked within the
 * trial's time. When the answers swap places before a trial, the swap takes its duration first.
 * The task ends when the dataset runs out or its termination rules say so.
 */
using System;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace PolyRules {
    public class PolyRulesTask : GeneralTask {
        private PolyRulesTaskConfig _taskConfig => Config as PolyRulesTaskConfig;
        private PolyRulesTaskItemConfigurator _itemConfigurator => ItemConfigurator as PolyRulesTaskItemConfigurator;
        private bool _introDone;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue) {
            _itemConfigurator.UpdateConfiguration(new PolyRulesTaskItemConfiguratorParams(TrialResult));
            if (_itemConfigurator.CurrentTrial == null) { return null; }

            var config = new PolyRulesTaskViewConfig { Item = _itemConfigurator.ViewItemConfig, TaskConfig = _taskConfig };
            currentTrial.StimulusView().SetConfig(config);
            currentTrial.ResponseView().SetConfig(config);
            return currentTrial;
        }

        protected override bool ShouldAbortTask() {
            return _taskConfig.TerminationRules.ShouldTerminate(TaskAccumulator.Output() as PolyRulesTaskAccumulatorOutput);
        }

        protected override void DoPretrial(ITaskTrial trial) {
            if (!_introDone) {
                TaskViewPresenter.TaskView.ViewEventHandler = _ => {
                    _introDone = true;
                    TaskViewPresenter.TaskView.ViewEventHandler = null;
                    TaskViewPresenter.Dismiss();
                    DoPretrial(trial);
                };
                return;
            }
            if (_itemConfigurator.CurrentTrial.swapped) {
                WaitForSwap(trial).Forget();
                return;
            }
            PretrialDone(trial);
        }

        private async UniTaskVoid WaitForSwap(ITaskTrial trial) {
            await UniTask.Delay(TimeSpan.FromSeconds(_taskConfig.SwapDuration));
            PretrialDone(trial);
        }

        /// <summary>
        /// No answer picked is a timeout. The times are the responder's, on the player loop's
        /// clock; there is no hardware input, so its times are -1.
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
            GeneralTaskResponseOutput response = ResponseOutput(trialOutput);
            var responder = (GeneralTaskResponderOutput) response.responderOutput;
            int correctIndex = _itemConfigurator.ViewItemConfig.CorrectIndex;
            return new PolyRulesTaskTrialResult {
                response = response.SelectedInt,
                correctResponse = correctIndex,
                isCorrect = response.SelectedInt >= 0 && response.SelectedInt == correctIndex,
                timedOut = response.SelectedInt < 0,
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responder.startTime,
                responseTime = responder.startTime + responder.elapsedTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult) {
            var result = (PolyRulesTaskTrialResult) trialResult;
            return new PolyRulesTaskFeedbackProperties(_taskConfig.TimingConfig, result.isCorrect, result.timedOut);
        }

        /// <summary>
        /// The trial log is opened by the first trial, so only a task that ran one closes it.
        /// </summary>
        protected override void FinalizeLoggers() {
            if (TrialOutput != null) { ((PolyRulesTaskTrialLogger) TrialLogger).EndTrialLogger(); }
            base.FinalizeLoggers();
        }
    }

    /// <summary>
    /// The answer picked (0: the first place, 1: the second, -1: none) and the right one.
    /// </summary>
    public class PolyRulesTaskTrialResult : GeneralTaskTrialResult {
        public int response;
        public int correctResponse;
        public double presentationTime;
        public double responseStartTime;
        public double responseTime;
        public double responseStartTimeHW = -1;
        public double responseTimeHW = -1;
    }
}
