using BGC.Parameters.Algorithms;

namespace Stimuli
{
    public interface IIntervalTaskParameters
    {
        IntervalStyle IntervalStyle { get; } // Whether interval is specified relative to previous or target onset

        double InterStimulusInterval { get; } // Length of interval between sound files

        double MinimumStimulusInterval { get; } // Lower limit on interval between sound files

        double InterTrialInterval { get; } // Time between full trials

        double FeedbackDuration { get; } // Length of feedback positive or negative

        /// <summary>
        /// Each trial's result goes to a binary outcome algorithm, so trials score only as right or
        /// wrong.
        /// </summary>
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
