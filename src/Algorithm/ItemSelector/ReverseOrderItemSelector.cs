using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// Gives NaturalCount - 1, ..., 1, 0, then starts again at the last item.
    /// </summary>
    [PropertyChoiceTitle("Reverse Order", "ReverseOrder")]
    public class ReverseOrderItemSelector : ItemSelectorBase
    {
        private int _next;

        public override void Initialize()
        {
            _next = 0;
        }

        public override int GetNextItem() => NaturalCount - 1 - _next++ % NaturalCount;
    }
}
