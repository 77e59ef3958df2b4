/*
 * Fills a given sample array for a glide from a carrier tone and a final frequency.
 */
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.Glide
{
    [PropertyGroupTitle("Glide Function", "")]
    public interface IGlideFunction : IPropertyGroup
    {
        void PopulateSamples(float[] samples, ComplexCarrierTone tone, double finalFrequency);
    }
}
