using System.Collections.Generic;
using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// Draws the items at random, each once, until all were given; then draws them all again.
    /// </summary>
    [PropertyChoiceTitle("Random Without Replacement", "RandomWithoutReplacement")]
    public class RandomWithoutReplacementItemSelector : ItemSelectorBase
    {
        private readonly List<int> _remaining = new List<int>();

        public override void Initialize()
        {
            _remaining.Clear();
        }

        public override int GetNextItem()
        {
            if (_remaining.Count == 0)
            {
                for (int i = 0; i < NaturalCount; i++)
                {
                    _remaining.Add(i);
                }
            }
            int index = Randomizer.Next(0, _remaining.Count);
            int item = _remaining[index];
            _remaining.RemoveAt(index);
            return item;
        }
    }
}
