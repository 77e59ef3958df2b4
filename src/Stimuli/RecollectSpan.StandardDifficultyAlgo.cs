/*
 * Exposes the standard progression algorithm, which starts at level 2 with a maximum of 15. It
 * runs two trials per level and needs one correct to advance. AlwaysAdvancedToDifficulty defaults
 * to 4, and short-circuiting is off.
 */
using BGC;
using BGC.Parameters;

namespace Stimuli
{
	[IntFieldDisplay("StartingDifficulty", "Starting Level", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MaximumDifficulty", "Maximum Level", 15, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, minValue: 1)]
	[IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct to Advance", 1, minValue: 1)]
	[IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", 4, minValue: 2)]
	[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
	public class RecollectSpanStandardAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionAlgorithm
    {}
}
