/*
 * Computes a glide's final frequency from a starting frequency, the target flag and a glide
 * direction.
 */
using BGC.Parameters;

namespace Stimuli.Glide
{
    [PropertyGroupTitle("Frequency Change")]
    public interface IFrequencyChange : IPropertyGroup
    {
        double GetFinalFrequency(double frequency, bool target, GlideDirection direction);
    }
}
