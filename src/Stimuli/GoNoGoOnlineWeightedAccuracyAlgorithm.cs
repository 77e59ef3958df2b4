/*
 * Offers the online weighted-accuracy algorithm as a GoNoGo choice with these editable defaults:
 * difficulty 1 to 15 starting at 1, accuracy cutoffs 0.6 and 0.8, starting ratio 0.75, fallback
 * ratio 0.82 and Beta 0.95, with every cutoff and ratio kept within 0 to 1.
 */
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    [IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0.0, 1.0)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0.0, 1.0)]

    [DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75, 0.0, 1.0)]
    [DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0.0, 1.0)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0.0, 1.0)]
    public class GoNoGoOnlineWeightedAccuracyAlgorithm: OnlineWeightedAccuracyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }
}
