/*
 * Item Selector property group: after Initialize, GetNextItem yields integer items, and
 * NaturalCount reports a count.
 */
using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    [PropertyGroupTitle("Item Selector")]
    public interface IItemSelector : IPropertyGroup
    {
        void Initialize();

        int GetNextItem();

        int NaturalCount { get; }
    }
}
