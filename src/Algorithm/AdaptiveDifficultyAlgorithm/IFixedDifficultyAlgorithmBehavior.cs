/*
 * Sequence Behavior property group that turns an original trial list into a transformed one.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    [PropertyGroupTitle("Sequence Behavior")]
    public interface IFixedDifficultyAlgorithmBehavior : IPropertyGroup
    {
        List<int> Transform(List<int> originalTrials);
    }
}
