/*
 * Read-only view of a digit-sequence task's feedback, interruption, intertrial interval and
 * algorithm.
 */
using BGC.Parameters.Algorithms;

namespace Stimuli.DigitSequence
{
    public interface IDigitSequenceTask
    {
        bool DisplayFeedback { get; }
        double InterTrialInterval { get; }
        bool Interruptible { get; }
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
