/*
 * Converts the stored interval from milliseconds to seconds: the default 500 gives 0.5.
 */
using BGC.Parameters;

namespace Stimuli.DigitSequence
{
    [DoubleFieldDisplay("Value", "Duration", 500f, 0f, 10000f, "ms")]
    public class FixedInterDigitInterval : SimpleValueStore<double>, IInterDigitInterval
    {
        double IInterDigitInterval.GetDuration()
        {
            return 0.001 * Value;
        }
    }
}
