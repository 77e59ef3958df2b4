/*
 * Exposes a simple staircase whose starting and minimum levels are capped at 10, while the maximum
 * level defaults to 15 and may reach 15. Two hits move it up by 1 and two errors move it down by
 * 1, and each step size can range from 1 to 10.
 */
using BGC;
using BGC.Parameters;

namespace Stimuli
{
	[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, minValue: 1, maxValue: 10)]
	[IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, minValue: 1, maxValue: 10)]
	class RecollectSpanSimpleStaircaseAlgorithmClass :
		Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircaseDifficultyAlgorithm
	{ }
}
