/*
 * Reports a randomized inter-digit interval, converting DoubleValue from milliseconds to seconds,
 * so 700 gives 0.7. Defaults are bounds 300 and 700, center 500, radius 200 and radial factor 2,
 * regenerated at a frequency chosen from the GenFreq023 list.
 */
using BGC.Parameters;
using BGC.Audio.FM;

namespace Stimuli.DigitSequence
{
    [EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, typeof(GenFreq023), nameof(GenFreq023.GetGenerationChoices))]
    [DoubleFieldDisplay("LowerBound", "Duration Lower Bound", 300, 0, 10000, "ms")]
    [DoubleFieldDisplay("UpperBound", "Duration Upper Bound", 700, 0, 10000, "ms")]
    [DoubleFieldDisplay("CentralValue", "Duration Central Value", 500, 0, 10000, "ms")]
    [DoubleFieldDisplay("RovingRadius", "Duration Roving Radius", 200, 0, 10000, "ms")]
    [DoubleFieldDisplay("RovingRadialFactor", "Duration Roving Radial Factor", 2, 1, 100000, "")]
    public class RovingInterDigitInterval : RandomizingDoubleProperty, IInterDigitInterval
    {
        double IInterDigitInterval.GetDuration()
        {
            return 0.001 * DoubleValue;
        }
    }
}
