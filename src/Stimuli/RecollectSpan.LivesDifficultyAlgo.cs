/*
 * Exposes the lives-based algorithm with editor defaults of 2 lives and levels from 2 to 10, both
 * ends bounded to 2 through 15. It needs 1 correct to advance, 2 consecutive incorrect to lose a
 * life and 2 correct at the top level to stop.
 */
using BGC;
using BGC.Parameters;

namespace Stimuli
{
	[IntFieldDisplay("NumLives", "Num Lives", 2, minValue: 1)]
	[IntFieldDisplay("MinimumDifficulty", "Minimum Level", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MaximumDifficulty", "Maximum Level", 10, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, minValue: 1)]
	[IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Step Down", 2, minValue: 1)]
	[IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Level", 2, minValue: 1)]
	public class RecollectSpanLivesDifficultyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.LivesDifficultyAlgorithm
	{ }
}
