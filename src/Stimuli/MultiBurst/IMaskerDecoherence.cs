/*
 * Describes masker decoherence by a pattern plus separate integer temporal and spectral
 * decoherence amounts.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Masking Tone Decoherence", "")]
    public interface IMaskerDecoherence : IPropertyGroup
    {
        DecoherencePattern GetDecoherencePattern();
        int GetTemporalDecoherence();
        int GetSpectralDecoherence();
    }
}
