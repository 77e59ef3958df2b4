/*
 * Pipes task settings: a binary-outcome algorithm, a boost mechanic toggle, a reveal time delay
 * and the board generation type.
 */
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    public interface ICRMPipesTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();

        bool EnableBoostMechanic();

        double RevealTimeDelay();

        BoardGenerationType BoardGenerationType { get; }
    }

}
