/*
 * Perimetry item selector: items can be handed back, the natural count can be set, and emptiness
 * can be queried.
 */
using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    [PropertyGroupTitle("Perimetry Item Selector")]
    public interface IPerimetryItemSelector : IPropertyGroup
    {
        void Initialize();

        int GetNextItem();

        void ReturnItem(int item);

        void SetNaturalCount(int count);

        int NaturalCount { get; }

        bool IsEmpty { get; }
    }
}
