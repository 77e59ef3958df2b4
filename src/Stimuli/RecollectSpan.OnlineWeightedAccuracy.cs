/*
 * Exposes the online weighted-accuracy algorithm. Its levels run from 2 to 15 and it starts at 2.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// The cutoffs default to 0.6 and 0.8, bounding a target accuracy band. The starting ratio is
	/// 0.75, the fallback 0.82 and Beta 0.95, and all four ratio fields can be dragged only between
	/// 0 and 1.
	/// </summary>
	[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, minValue: 2, maxValue: 15)]
	[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("Beta", "Beta", 0.95, minDragValue: 0, maxDragValue: 1)]
	class RecollectSpanOnlineWeightedAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAccuracyAlgorithm
	{}
}
