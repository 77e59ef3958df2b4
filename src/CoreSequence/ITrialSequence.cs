/*
 * Trial sequence: handlers and steps are added fluently through SimpleSequence return values, the
 * sequence runs asynchronously, and it can be reset, cancelled or cleared; flags report
 * cancellation and whether an end step was reached.
 */
using System.Threading;
using Cysharp.Threading.Tasks;

namespace CoreSequence
{
    public interface ITrialSequence
    {
        string Id { get; }

        SimpleSequence AddEventHandler(ISequenceEventHandler handler);

        SimpleSequence AddStep(ISequenceStep step);

        bool WasCancelled { get; }
        bool EndStepEncountered { get; }

        UniTask RunSequenceAsync(CancellationToken ct = default);

        void ResetSequence();
        void CancelSequence();
        void ClearSequence();
    }
}
