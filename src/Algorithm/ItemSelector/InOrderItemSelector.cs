/*
 * Cycles through item indices in ascending order, counting calls since Initialize and wrapping by
 * NaturalCount.
 */
using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// Gives 0, 1, ..., NaturalCount - 1, then starts again at 0.
    /// </summary>
    [PropertyChoiceTitle("In Order", "InOrder")]
    public class InOrderItemSelector : ItemSelectorBase
    {
        private int _next;

        public override void Initialize()
        {
            _next = 0;
        }

        /// <summary>
        /// With NaturalCount 3, calls give 0, 1, 2, 0; a NaturalCount of 0 throws on the modulo.
        /// </summary>
        public override int GetNextItem() => _next++ % NaturalCount;
    }
}
