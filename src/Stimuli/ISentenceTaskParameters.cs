using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// Sentence task timing and masking. A binary outcome algorithm scores each trial as right or
    /// wrong.
    /// </summary>
    public interface ISentenceTaskParameters
    {
        double FeedbackDuration { get; } // Length of a feedback stimulus.
        double InterTrialInterval { get; } // Time in seconds from the end of a trial's response to the start of the next trial.
        bool MaskSentences { get; } // Whether to apply additional masking / shaping to the stimulus

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
