/*
 * Exposes the recency-weighted accuracy algorithm over levels 2 to 15. It has an accuracy band of
 * 0.6 to 0.8.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Its ratios are an initial 0.75, a progression 0.75 and a fallback 0.82, with Beta 0.95. The
	/// ratio fields can be dragged only between 0 and 1.
	/// </summary>
	[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, minValue: 2, maxValue: 15)]
	[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, minValue: 2, maxValue: 15)]
	[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("InitialRatio", "InitialRatio", 0.75, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", 0.75, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, minDragValue: 0, maxDragValue: 1)]
	[DoubleFieldDisplay("Beta", "Beta", 0.95, minDragValue: 0, maxDragValue: 1)]
	class RecollectSpanRecencyWeightedAlgorithm:Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAccuracyAlgorithm
	{}
}
