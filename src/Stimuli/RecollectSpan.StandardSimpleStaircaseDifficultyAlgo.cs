/*
 * Exposes the same staircase base class as the Class variant, but here every level field, maximum
 * included, is bounded from 2 to 10 with a default maximum of 10. It uses two hits or two errors
 * per step and step sizes of 1.
 */
using BGC;
using BGC.Parameters;

namespace Stimuli
{
	[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 10, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress", 2, minValue: 2, maxValue: 10)]
	[IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, minValue: 1, maxValue: 10)]
	[IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, minValue: 1, maxValue: 10)]
	class RecollectSpanSimpleStaircaseAlgorithm : 
		Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircaseDifficultyAlgorithm
	{ }
}
