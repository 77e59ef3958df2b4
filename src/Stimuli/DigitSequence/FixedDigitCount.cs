/*
 * Reports the stored Value as the digit count, defaulting to 3 within 1 to 20.
 */
using BGC.Parameters;
using BGC.Audio.FM;

namespace Stimuli.DigitSequence
{
    [IntFieldDisplay("Value", "Digit Count", 3, 1, 20, "digits")]
    public class FixedDigitCount : SimpleValueStore<int>, IDigitCount
    {
        int IDigitCount.GetDigitCount()
        {
            return Value;
        }
    }
}
