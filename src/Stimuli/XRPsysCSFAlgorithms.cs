/*
 * Declares the selectable difficulty algorithms for the contrast-sensitivity stage. Each class is
 * an empty subclass of a shared algorithm and adds only display attributes that give its fields
 * CSF-specific labels, defaults and bounds. These are the types listed in the stage's Algorithm
 * selection. The classes add no behaviour of their own.
 */
using System;
using BGC.Parameters;
using Serialization.Migration;
using UnityEngine;
using LightJson;

using Stimuli.Utilities;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Stimuli{
    /// <summary>
    /// Difficulty defaults span 1 to 7. Each bound applies to one field only, so the starting
    /// difficulty is not checked against the chosen minimum or maximum here.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue, "")]
    public class CSFSimpleStaircaseAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircaseDifficultyAlgorithm { }

    /// <summary>
    /// AlwaysAdvancedToDifficulty is the only field here that accepts 0 (default 2); every other
    /// integer has a lower bound of 1. This variant exposes no minimum difficulty field.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFStandardProgressionAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionAlgorithm { }
	
    /// <summary>
    /// Same as the previous variant, except MaximumErrorsToAdvance (default 0, minimum 0) replaces
    /// MinimumCorrectToAdvance.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFStandardProgressionMaxErrorsAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionMaxErrorsAlgorithm { }
	
	/// <summary>
	/// The defaults are 5 trials per block with 3 correct needed. The two counts are bounded
	/// separately, so a required count above the block size is not prevented here.
	/// </summary>
	[IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFBlockAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.BlockAccuracyAlgorithm { }
	
    /// <summary>
    /// Starts from lives rather than a starting difficulty field. The defaults are 2 lives, 2
    /// consecutive misses per life, and 2 correct at the top difficulty.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue, "")]
	[IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, int.MaxValue, "")]
    public class CSFLivesDifficultyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.LivesDifficultyAlgorithm { }
	
    /// <summary>
    /// Every ratio and cutoff is limited to 0.0 to 1.0. The default cutoffs are 0.6 and 0.8, and
    /// nothing here keeps the minimum cutoff below the maximum.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0.0, 1.0, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0.0, 1.0, "")]
    [DoubleFieldDisplay("StartingRatio", "Starting Ratio", .75, 0.0, 1.0, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", .82, 0.0, 1.0, "")]
    [DoubleFieldDisplay("Beta", "Beta", .95, 0.0, 1.0, "")]
    public class CSFOnlineWeightedAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAccuracyAlgorithm { }
   
    /// <summary>
    /// Adds ProgressionRatio beside InitialRatio and FallbackRatio, all limited to 0.0 to 1.0.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0.0, 1.0, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0.0, 1.0, "")]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", .75, 0.0, 1.0, "")]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", .75, 0.0, 1.0, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", .82, 0.0, 1.0, "")]
    [DoubleFieldDisplay("Beta", "Beta", .95, 0.0, 1.0, "")]
    public class CSFRecencyWeightedAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAccuracyAlgorithm { }

    /// <summary>
    /// Trials are entered as one comma-separated string; the default lists levels 1 to 7 in order.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class CSFFixedTrialsAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.FixedTrialsDifficultyAlgorithm { }
	
	/// <summary>
	/// Holds a single level, default 1, with a minimum of 1.
	/// </summary>
	[IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, int.MaxValue, "")]
    public class CSFFixedDifficultyAlgorithm :  Algorithm.AdaptiveDifficultyAlgorithm.FixedDifficultyAlgorithm { }
}
