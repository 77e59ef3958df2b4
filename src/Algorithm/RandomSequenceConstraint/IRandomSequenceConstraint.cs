/*
 * Random Sequence Constraint property group: after Initialize, IsAllowed accepts or rejects an
 * integer candidate given a list of recent items, and HistoryDepth reports an integer depth.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace Algorithm.RandomSequenceConstraint
{
    [PropertyGroupTitle("Random Sequence Constraint", "RandomSequenceConstraint")]
    [PropertyGroupInfo("Various constraints on how a random sequence is allowed to be generated.")]
    public interface IRandomSequenceConstraint : IPropertyGroup
    {
        void Initialize();

        bool IsAllowed(int candidate, List<int> recentItems);

        int HistoryDepth { get; }
    }
}
