/*
 * Digit sequence task settings: interruption and feedback display flags, an inter-trial interval,
 * the digit language and a binary-outcome algorithm.
 */
using AVDAT;
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    public interface IDigitSequenceTask 
    {
        bool Interruptible { get; }
        
        bool DisplayFeedback { get; }

        double InterTrialInterval { get; }

        AVDATLanguage DigitLanguage { get; }

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
