/*
 * Supplies the frequency-modulation rate for the given target flag, grouped under the short key
 * FMRate.
 */
using BGC.Parameters;

namespace Stimuli.FM
{
    [PropertyGroupTitle("Frequency Modulation Rate", "FMRate")]
    public interface IFrequencyModulationRate : IPropertyGroup
    {
        double GetFrequencyModulationRate(bool target);
    }
}
