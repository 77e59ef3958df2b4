/*
 * Supplies a frequency change delta for the given target flag, keyed FrequencyChangeDelta.
 */
using BGC.Parameters;

namespace Stimuli.Glide
{
    [PropertyGroupTitle("Frequency Change (Delta)", "FrequencyChangeDelta")]
    public interface IFrequencyChangeDelta : IPropertyGroup
    {
        double GetFrequencyChangeDelta(bool target);
    }
}
