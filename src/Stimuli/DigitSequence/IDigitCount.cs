/*
 * Supplies how many digits a sequence holds, as an integer.
 */
using BGC.Parameters;

namespace Stimuli.DigitSequence
{
    [PropertyGroupTitle("Digit Count", "")]
    public interface IDigitCount : IPropertyGroup
    {
        int GetDigitCount();
    }
}
