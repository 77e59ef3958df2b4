/*
 * Reports whether maskers use targets and splits a tone count into an enumerable of integer
 * partitions.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Masker Distribution", "")]
    public interface IMaskerDistribution : IPropertyGroup
    {
        bool GetUsesTargets();
        IEnumerable<int> GetPartitions(int toneCount);
    }
}
