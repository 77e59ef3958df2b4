/*
 * Offers the simple staircase algorithm as a GoNoGo choice with these editable defaults:
 * difficulty 1 to 15 starting at 1, two hits to progress, two errors to regress and step sizes of
 * one, with the counts capped at 100 and the steps at 10.
 */
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    [IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, 1, int.MaxValue)]
    [IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress", 2, 1, 100)]
    [IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress", 2, 1, 100)]
    [IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
    [IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
    public class GoNoGoSimpleStaircaseDifficultyAlgorithm : SimpleStaircaseDifficultyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }
}
