/*
 * Unique Items property group that describes the unique items as a list of integer counts.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    [PropertyGroupTitle("Unique Items", "UniqueItems")]
    [PropertyGroupInfo("How the unique items are specified.")]
    public interface IRandomWithoutReplacementUniqueItems : IPropertyGroup
    {
        List<int> UniqueItemCounts { get; }
    }
}
