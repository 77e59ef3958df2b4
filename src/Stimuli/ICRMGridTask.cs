/*
 * Grid task settings: interruption and auto-advance flags, an inter-trial interval, a settable
 * background color and a binary-outcome algorithm.
 */
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    public interface ICRMGridTask
    {
        bool Interruptible { get; }

        bool AutoAdvance { get; }

        double InterTrialInterval { get; }

        double BackgroundColor { get; set; }

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
