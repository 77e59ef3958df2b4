/*
 * Offers the standard max-errors progression as a GoNoGo choice with these labelled level fields:
 * start at level 1, maximum level 10, 30 trials per level, at most 2 errors to advance, an
 * always-advance level of 3, and short circuiting off by default.
 */
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    [IntFieldDisplay("StartingDifficulty","Starting Level",1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty","Maximum Level",10, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel","Trials Per Level",30, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumErrorsToAdvance","Maximum Errors to Advance",2, 1, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty","Always Advance To Level",3 , 1, int.MaxValue)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    
    public class GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm: StandardDifficultyProgressionMaxErrorsAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {

    }
    
}
