/*
 * Supplies the target tones' temporal coherence as an integer.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Target Tone Coherence", "")]
    public interface ITargetToneCoherence : IPropertyGroup
    {
        int GetTargetTemporalCoherence();
    }
}
