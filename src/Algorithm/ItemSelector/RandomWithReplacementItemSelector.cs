using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// Draws each item at random among all of them, so an item may come again at once.
    /// </summary>
    [PropertyChoiceTitle("Random With Replacement", "RandomWithReplacement")]
    public class RandomWithReplacementItemSelector : ItemSelectorBase
    {
        public override void Initialize()
        {
        }

        public override int GetNextItem() => Randomizer.Next(0, NaturalCount);
    }
}
