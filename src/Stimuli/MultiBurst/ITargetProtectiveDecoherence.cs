/*
 * Describes protective decoherence for targets by a pattern plus integer temporal and spectral
 * amounts.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Target Protective Decoherence", "")]
    public interface ITargetProtectiveDecoherence : IPropertyGroup
    {
        DecoherencePattern GetDecoherencePattern();
        int GetTemporalDecoherence();
        int GetSpectralDecoherence();
    }
}
