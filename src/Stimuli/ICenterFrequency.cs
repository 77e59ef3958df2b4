/*
 * Supplies the center frequency for the given target flag.
 */
using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Center Frequency")]
    public interface ICenterFrequency : IPropertyGroup
    {
        double GetCenterFrequency(bool target);
    }
}
