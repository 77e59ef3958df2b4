/*
 * Wraps the fixed-difficulty algorithm for GoNoGo settings and reports its one configured
 * difficulty, default 1, as its maximum difficulty too.
 */
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    [IntFieldDisplay("FixedDifficulty", "Difficulty", 1, 1, int.MaxValue)]
    public class GoNoGoFixedDifficultyAlgorithm: FixedDifficultyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
        public int MaximumDifficulty => FixedDifficulty;
    }
}
