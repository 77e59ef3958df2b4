/*
 * The steps a sequence runs. GeneralSequenceStep keeps a step's state (started, finished, faulted,
 * with their times) and runs an action; the others are built on it: an empty step that other
 * sequences wait for, the end step, a wait of some seconds, a wait for another step to finish, and
 * a wait for the first of several steps. Waits run on the player loop's clock, and the token of
 * RunAsync stops them early.
 */
using System;
using System.Linq;
using System.Threading;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CoreSequence
{
    public class GeneralSequenceStep : ISequenceStep
    {
        private readonly Action _action;

        public double StepStartTime { get; private set; } = -1d;
        public double StepFinishTime { get; private set; } = -1d;

        public bool IsStepStarted { get; private set; }
        public bool IsStepFinished { get; private set; }
        public bool IsStepFaulted { get; private set; }

        /// <summary>
        /// The sequence's event dispatcher and sub-step runner, given before the step starts.
        /// </summary>
        protected SequenceStepTools Tools { get; private set; }

        protected GeneralSequenceStep() { }

        public GeneralSequenceStep(Action action)
        {
            _action = action;
        }

        public void PrepareToStart(SequenceStepTools tools)
        {
            Tools = tools;
        }

        public void SetStarted()
        {
            IsStepStarted = true;
            StepStartTime = Epoch.Time;
        }

        public virtual UniTask RunAsync(CancellationToken ct)
        {
            _action?.Invoke();
            return default;
        }

        public void SetAsFinished()
        {
            IsStepFinished = true;
            StepFinishTime = Epoch.Time;
        }

        public void SetAsFaulted()
        {
            IsStepFaulted = true;
            StepFinishTime = Epoch.Time;
        }

        public virtual void Reset()
        {
            IsStepStarted = IsStepFinished = IsStepFaulted = false;
            StepStartTime = StepFinishTime = -1d;
        }
    }

    /// <summary>
    /// Does nothing; a sequence passes it at once, and other sequences wait until it has.
    /// </summary>
    public class EmptyStep : GeneralSequenceStep { }

    /// <summary>
    /// Ends its sequence, and with it the trial: the controller stops the trial's other sequences.
    /// </summary>
    public class EndStep : GeneralSequenceStep { }

    public class BasicWaitStep : GeneralSequenceStep
    {
        private readonly float _seconds;

        private BasicWaitStep(float seconds)
        {
            _seconds = seconds;
        }

        public static BasicWaitStep FromSeconds(float seconds)
        {
            return new BasicWaitStep(seconds);
        }

        public override UniTask RunAsync(CancellationToken ct)
        {
            return UniTask.Delay(TimeSpan.FromSeconds(_seconds), cancellationToken: ct);
        }
    }

    /// <summary>
    /// Waits until another step, usually one of another sequence, has finished (or faulted), or,
    /// with a timeout of 0 or more milliseconds, until that time has passed.
    /// </summary>
    public class WaitUntilFinishedStep : GeneralSequenceStep
    {
        private readonly ISequenceStep _step;
        private readonly int _timeoutMilliseconds;

        public WaitUntilFinishedStep(ISequenceStep step, int timeoutMilliseconds = -1)
        {
            _step = step;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        public override UniTask RunAsync(CancellationToken ct)
        {
            double start = Time.timeAsDouble;
            return UniTask.WaitUntil(() => _step.IsStepFinished || _step.IsStepFaulted ||
                _timeoutMilliseconds >= 0 && (Time.timeAsDouble - start) * 1000d >= _timeoutMilliseconds,
                cancellationToken: ct);
        }
    }

    /// <summary>
    /// Runs its steps side by side and finishes with the first of them to finish; the others are
    /// stopped.
    /// </summary>
    public class WhenAnyStep : GeneralSequenceStep
    {
        private readonly ISequenceStep[] _steps;

        public WhenAnyStep(params ISequenceStep[] steps)
        {
            _steps = steps;
        }

        public override async UniTask RunAsync(CancellationToken ct)
        {
            CancellationTokenSource others = CancellationTokenSource.CreateLinkedTokenSource(ct);
            try
            {
                await UniTask.WhenAny(_steps.Select(step => Tools.RunSubStepWrapErrors(step, others.Token)).ToArray());
            }
            finally
            {
                others.Cancel();
            }
        }
    }
}
