using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// An interval drawn by the randomizing base between the bounds, in ms; GetDuration returns
    /// seconds.
    /// </summary>
    [PropertyChoiceTitle("Roving")]
    [EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, typeof(GenFreq023), nameof(GenFreq023.GetGenerationChoices))]
    [DoubleFieldDisplay("LowerBound", "Duration Lower Bound", 750.0, 0.0, 10000.0, "ms")]
    [DoubleFieldDisplay("UpperBound", "Duration Upper Bound", 1250.0, 0.0, 10000.0, "ms")]
    public class RovingIntertrialInterval : RandomizingDoubleProperty, IIntertrialInterval
    {
        double IIntertrialInterval.GetDuration()
        {
            return 0.001 * DoubleValue;
        }
    }
}
