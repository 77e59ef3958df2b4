/*
 * Describes a carrier by its scheme and hands out its forms: a stream, a single complex tone or a
 * sequence of tones for the given target flag, plus a waveform.
 */
using System.Collections.Generic;
using BGC.Audio;
using BGC.Parameters;
using Stimuli.Synthesized;

namespace Stimuli
{
    [PropertyGroupTitle("Carrier Composition")]
    public interface ICarrierComposition : IPropertyGroup
    {
        CarrierScheme CarrierScheme { get; }

        IBGCStream GetCarrierStream(bool target);

        ComplexCarrierTone GetCarrierTone(bool target);

        IEnumerable<ComplexCarrierTone> GetCarrierTones(bool target);

        IWaveform GetWaveform();
    }
}
