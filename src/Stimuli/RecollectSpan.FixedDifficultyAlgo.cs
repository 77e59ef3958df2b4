/*
 * Offers the fixed-trials algorithm, with a default trial list of difficulties 2 through 10.
 */
using BGC;
using BGC.Parameters;

namespace Stimuli
{
	[StringFieldDisplay("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
	public class RecollectSpanFixedAlgorithm: Algorithm.AdaptiveDifficultyAlgorithm.FixedTrialsDifficultyAlgorithm
	{ }
}
