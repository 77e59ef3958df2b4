/*
 * Joins an adaptive difficulty algorithm with a parameter group that also reports a maximum
 * difficulty as an integer.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    public interface IAdaptiveDifficultyAlgorithmWithMaxDifficulty : IAdaptiveDifficultyAlgorithm, IPropertyGroup
    {
        int MaximumDifficulty { get; }
    }
}
