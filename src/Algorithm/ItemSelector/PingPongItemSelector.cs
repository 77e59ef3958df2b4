using BGC.Parameters;

namespace Algorithm.ItemSelector
{
    /// <summary>
    /// Goes through the items forward and back without repeating the ends: for 3 items
    /// 0, 1, 2, 1, 0, 1, 2, ...
    /// </summary>
    [PropertyChoiceTitle("Ping Pong", "PingPong")]
    public class PingPongItemSelector : ItemSelectorBase
    {
        private int _next;

        public override void Initialize()
        {
            _next = 0;
        }

        public override int GetNextItem()
        {
            if (NaturalCount == 1)
            {
                return 0;
            }
            int period = 2 * (NaturalCount - 1);
            int position = _next++ % period;
            return position < NaturalCount ? position : period - position;
        }
    }
}
