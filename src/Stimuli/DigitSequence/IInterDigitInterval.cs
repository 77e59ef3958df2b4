/*
 * Supplies the duration between digits; the getter takes no target flag.
 */
using BGC.Parameters;

namespace Stimuli.DigitSequence
{
    [PropertyGroupTitle("InterDigit Interval Duration", "")]
    public interface IInterDigitInterval : IPropertyGroup
    {
        double GetDuration();
    }
}
