/*
 * Bundles masker settings: the interval mirroring mode and the masker distribution object.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Masking Tone Properties", "")]
    public interface IMaskerProperties : IPropertyGroup
    {
        IntervalMirroring GetIntervalMirroring();

        IMaskerDistribution GetMaskerDistribution();
    }
}
