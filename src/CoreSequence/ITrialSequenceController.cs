/*
 * Trial sequence controller: built from a config, run with a completion callback, and able to
 * cancel all sequences.
 */
using System;

namespace CoreSequence
{
    public interface ITrialSequenceController
    {
        void Build(ITrialSequenceControllerConfig config);

        void Run(Action<ITrialSequenceOutput> done);

        void CancelAllSequences();
    }
}
