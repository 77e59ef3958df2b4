using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// The item selectors pick indices among NaturalCount items, which the dataset sets with
    /// SetNaturalCount before Initialize. A natural run takes NaturalCount items; a selector asked
    /// for more goes on in its own order.
    /// </summary>
    public abstract class ItemSelectorBase : CommonPropertyGroup, IItemSelector
    {
        public int NaturalCount { get; private set; }

        public void SetNaturalCount(int count)
        {
            NaturalCount = count;
        }

        public abstract void Initialize();

        public abstract int GetNextItem();
    }
}
