using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The same interval between every two trials. Value is in ms, so 1000 ms returns 1 s.
    /// </summary>
    [PropertyChoiceTitle("Fixed")]
    [DoubleFieldDisplay("Value", "Duration", 1000.0, 0.0, 10000.0, "ms")]
    public class FixedIntertrialInterval : SimpleValueStore<double>, IIntertrialInterval
    {
        double IIntertrialInterval.GetDuration()
        {
            return 0.001 * Value;
        }
    }
}
