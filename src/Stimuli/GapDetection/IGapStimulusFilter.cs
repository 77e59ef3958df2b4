/*
 * ApplyFilter returns nothing, so any result must be written back into the given sample array.
 */
using BGC.Parameters;

namespace Stimuli.GapDetection
{
    [PropertyGroupTitle("Stimulus Filter", "")]
    public interface IGapStimulusFilter : IPropertyGroup
    {
        void ApplyFilter(float[] samples);
    }
}
