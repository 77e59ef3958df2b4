/*
 * Supplies a multiplicative-named frequency change factor for the given target flag, keyed
 * FrequencyChangeFactor.
 */
using BGC.Parameters;

namespace Stimuli.Glide
{
    [PropertyGroupTitle("Frequency Change Factor", "FrequencyChangeFactor")]
    public interface IFrequencyChangeFactor : IPropertyGroup
    {
        double GetFrequencyChangeFactor(bool target);
    }
}
