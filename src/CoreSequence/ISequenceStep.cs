/*
 * Contract for a sequence step, with start and finish times, started, finished and faulted flags,
 * an async cancellable run, and a reset. SequenceStepTools passes in an event handler and a
 * delegate that runs a sub-step under a cancellation token.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace CoreSequence
{
    /// <summary>
    /// An action that will be launched/run/completed in a sequence.
    /// </summary>
    public interface ISequenceStep
    {
        double StepStartTime { get; }
        double StepFinishTime { get; }

        bool IsStepStarted { get; }
        bool IsStepFinished { get; }
        bool IsStepFaulted { get; }

        void PrepareToStart(SequenceStepTools tools);
        void SetStarted();
        UniTask RunAsync(CancellationToken ct);
        void SetAsFinished();
        void SetAsFaulted();
        void Reset();
    }

    public struct SequenceStepTools
    {
        public ISequenceEventHandler EventDispatcher;
        public Func<ISequenceStep, CancellationToken, UniTask> RunSubStepWrapErrors;
    }
}
