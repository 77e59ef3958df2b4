/*
 * Reports a randomized digit count from IntValue. By default the bounds are 2 and 4, the central
 * value 3 and the radius 1, and the regeneration frequency comes from the GenFreq23 choices.
 */
using BGC.Parameters;
using BGC.Audio.FM;

namespace Stimuli.DigitSequence
{
    [EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, typeof(GenFreq23), nameof(GenFreq23.GetGenerationChoices))]
    [IntFieldDisplay("LowerBound", "Digit Count Lower Bound", 2, 1, 20, "digits")]
    [IntFieldDisplay("UpperBound", "Digit Count Upper Bound", 4, 1, 20, "digits")]
    [IntFieldDisplay("CentralValue", "Digit Count Central Value", 3, 1, 20, "digits")]
    [IntFieldDisplay("RovingRadius", "Digit Count Roving Radius", 1, 0, 20, "digits")]
    public class RovingDigitCount : RandomizingIntProperty, IDigitCount
    {
        int IDigitCount.GetDigitCount()
        {
            return IntValue;
        }
    }
}
