/*
 * The block-tapping task. Before each trial the item configurator moves to the algorithm's index
 * (the task ends when it has no item left) and the trial gets its item. The trial runs as two
 * sequences: the blocks of the item lit one after another (each reported to the config's delegate,
 * when there is one, which resumes the presentation), then the response view, which takes as many
 * taps as the sequence has blocks, until the response time runs out. A trial is correct when the
 * blocks were tapped in the order asked for. A task with more errors than the config allows fails
 * as a practice; the remedial round shows its splash before its first trial.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CoreSequence;
using Cysharp.Threading.Tasks;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    public class EFMatCorsiTask : GeneralTask, IPracticeTask, IAbortablePracticeTask
    {
        protected EFMatCorsiTaskConfig _taskConfig => Config as EFMatCorsiTaskConfig;
        protected EFMatCorsiItemConfigurator _itemConfigurator => ItemConfigurator as EFMatCorsiItemConfigurator;

        private int _errors;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            (currentTrial as GeneralTaskTrial).Configure(new EFMatCorsiTaskTrialConfig
            {
                item = _itemConfigurator.Trial,
                timingConfig = _taskConfig.TimingConfig as EFMatCorsiTimingConfig,
                sequenceDelegate = _taskConfig.sequenceDelegate
            });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ResponseStepResult<List<int>> response = (SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<List<int>>).Response;
            bool isCorrect = !response.TimedOut && response.Value.SequenceEqual(_itemConfigurator.Trial.correctResponse);
            if (!isCorrect)
            {
                _errors++;
            }
            return new EFMatCorsiTaskTrialResult
            {
                response = response.Value,
                isCorrect = isCorrect,
                timedOut = response.TimedOut,
                presentationTime = EFMatNonITIPresentationTime,
                reactionTime = response.TimedOut ? -1 : (response.ResponseTime - response.StartTime) / 1000
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return new EFMatCorsiFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as EFMatCorsiTimingConfig,
                isCorrect = (trialResult as GeneralTaskTrialResult).isCorrect
            };
        }

        protected virtual bool FailedPractice()
        {
            return _errors >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }

        protected override void SetupLoggers()
        {
            EFMatTrialLogger.SetUp(TrialLogger, TaskSummaryLogger, "EFMatCorsi", OldEFMatPresentationTime, _taskConfig.LoggingMeta);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as EFMatCorsiTrialLogger).SetItemConfig(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as EFMatCorsiAccumulator).SetTrialData(_itemConfigurator.Trial);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            (TrialLogger as EFMatTrialLogger).EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }

    public class EFMatCorsiRemedialTask : EFMatCorsiTask, IRemedialTask
    {
        protected override bool FailedPractice() => false;

        protected override void DoPretrial(ITaskTrial trial)
        {
            if (_itemConfigurator.trialIndex != 0)
            {
                base.DoPretrial(trial);
                return;
            }
            (TaskViewPresenter.TaskView as EFMatCorsiTaskView).GetElements.remedialSplashViewElements.ShowUntilReady(() => base.DoPretrial(trial));
        }
    }

    public class EFMatCorsiTaskTrial : GeneralTaskTrial
    {
    }

    /// <summary>
    /// The trial's two sequences. The stimulus sequence waits the pre-task time, then lights each
    /// block for the display time; after each, the delegate, if any, has the presentation wait until
    /// it resumes it. The response sequence then shows the response view, told the number of taps,
    /// and waits for the taps, or the response time.
    /// </summary>
    public class EFMatCorsiTrialSequenceController : GeneralTrialSequenceController, IResumablePresentationSequence
    {
        private EFMatCorsiTaskTrialConfig _config => trialConfig as EFMatCorsiTaskTrialConfig;
        private GetResponseStep<List<int>> _response;
        private bool _paused;

        protected override List<ITrialSequence> BuildSequences()
        {
            EFMatCorsiTimingConfig timing = _config.timingConfig;
            EmptyStep presented = new EmptyStep();
            _response = new GetResponseStep<List<int>>("Response", Mathf.RoundToInt(timing.responseTime * 1000f), false, new List<int>());
            SimpleSequence stimulus = new SimpleSequence("stim").AddEventHandler(stimulusView).AddWaitSeconds(timing.preTaskTime);
            foreach (int block in _config.item.sequence)
            {
                stimulus.AddShow("block", block).AddWaitSeconds(timing.stimDisplayTime).AddHide("block");
                if (_config.sequenceDelegate != null)
                {
                    stimulus.AddStep(new PresentedItemStep(this));
                }
            }
            stimulus.AddStep(presented);
            SimpleSequence response = new SimpleSequence("resp").AddEventHandler(responseView).AddWaitFor(presented)
                .AddShow("resp", _config.item.sequence.Count).AddStep(_response).AddHide("resp");
            return new List<ITrialSequence> { stimulus, response };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<List<int>> { Response = _response.GetResult() };
        }

        public void ResumePresentSequence()
        {
            _paused = false;
        }

        /// <summary>
        /// Reports the block just lit to the delegate and waits until it resumes the presentation.
        /// </summary>
        private class PresentedItemStep : GeneralSequenceStep
        {
            private readonly EFMatCorsiTrialSequenceController _controller;

            public PresentedItemStep(EFMatCorsiTrialSequenceController controller)
            {
                _controller = controller;
            }

            public override UniTask RunAsync(CancellationToken ct)
            {
                _controller._paused = true;
                _controller._config.sequenceDelegate.PresentedSequenceItem(_controller);
                return UniTask.WaitUntil(() => !_controller._paused, cancellationToken: ct);
            }
        }
    }

    /// <summary>
    /// Writes a block-tapping trial's row: its task, the sequence, the taps asked for and made, and
    /// their times.
    /// </summary>
    public class EFMatCorsiTrialLogger : EFMatPartTrialLogger
    {
        private EFMatCorsiItemConfigurator _itemConfigurator;

        public void SetItemConfig(EFMatCorsiItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        protected override JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            EFMatCorsiTaskTrialResult result = taskTrialResult as EFMatCorsiTaskTrialResult;
            EFMatCorsiDatasetItem trial = _itemConfigurator.Trial;
            return new JsonObject()
                .Add("TrialNumber", _itemConfigurator.trialIndex)
                .Add("Block", _itemConfigurator.Dataset.key)
                .Add("Span", trial.sequence.Count)
                .Add("Sequence", string.Join(" ", trial.sequence))
                .Add("CorrectResponse", string.Join(" ", trial.correctResponse))
                .Add("Response", string.Join(" ", result.response))
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("PresentationTime", result.presentationTime)
                .Add("ReactionTime", result.reactionTime);
        }
    }

    /// <summary>
    /// Counts the trials by span: the number of blocks in the sequence.
    /// </summary>
    public class EFMatCorsiAccumulator : EFMatTrialCountsAccumulator
    {
        private EFMatCorsiDatasetItem _trial;

        public void SetTrialData(EFMatCorsiDatasetItem trial)
        {
            _trial = trial;
        }

        protected override double ReactionTime(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            return (taskTrialResult as EFMatCorsiTaskTrialResult).reactionTime;
        }

        protected override bool IsSwitchTrial(ITaskTrialResult taskTrialResult) => false;

        protected override string Condition() => "Span" + _trial.sequence.Count;
    }

    /// <summary>
    /// The counts of a block-tapping task, in all and by span.
    /// </summary>
    public class EFMatCorsiSummaryLogger : EFMatTrialCountsSummaryLogger
    {
    }
}
