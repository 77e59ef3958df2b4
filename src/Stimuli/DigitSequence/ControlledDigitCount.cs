/*
 * Reports the digit count from a controlled integer property, with base 3 and a 1 to 20 range
 * shown for base, minimum and maximum.
 */
using BGC.Parameters;
using BGC.Audio.FM;

namespace Stimuli.DigitSequence
{
    [IntFieldDisplay("BaseValue", "Base Digit Count", 3, 1, 20, "digits")]
    [IntFieldDisplay("Min", "Minimum Digit Count", 1, 1, 20, "digits")]
    [IntFieldDisplay("Max", "Maximum Digit Count", 20, 1, 20, "digits")]
    public class ControlledDigitCount : ControlledSimpleIntProperty, IDigitCount
    {
        int IDigitCount.GetDigitCount()
        {
            return GetValue();
        }
    }
}
