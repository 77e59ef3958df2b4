/*
 * Reports a carrier scheme and yields either one complex carrier tone or a sequence of them for
 * the given target flag, with no stream or waveform.
 */
using System.Collections.Generic;
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Carrier Distribution")]
    public interface ICarrierDistribution : IPropertyGroup
    {
        CarrierScheme CarrierScheme { get; }

        ComplexCarrierTone GetCarrierTone(bool target);

        IEnumerable<ComplexCarrierTone> GetCarrierTones(bool target);
    }
}
