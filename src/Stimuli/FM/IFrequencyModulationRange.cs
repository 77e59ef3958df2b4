/*
 * Supplies the frequency-modulation range for the given target flag, grouped under the short key
 * FMRange.
 */
using BGC.Parameters;

namespace Stimuli.FM
{
    [PropertyGroupTitle("Frequency Modulation Range", "FMRange")]
    public interface IFrequencyModulationRange : IPropertyGroup
    {
        double GetFrequencyModulationRange(bool target);
    }
}
