/*
 * Supplies the masker's temporal coherence as an integer.
 */
using BGC.Parameters;
using Stimuli.MultiBurst;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Masking Tone Coherence", "")]
    public interface IMaskerCoherence : IPropertyGroup
    {
        int GetMaskerTemporalCoherence();
    }
}
