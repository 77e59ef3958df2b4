/*
 * Layout choices with implicit values 0 to 2 in declaration order.
 */
namespace Stimuli.BKBSentences
{
    public enum Layout
    {
        Circle,
        Vertical,
        Horizontal
    }
}
