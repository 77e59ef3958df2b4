/*
 * Supplies the interaural time delay for the given target flag.
 */
using BGC.Parameters;

namespace Stimuli.Clicks
{
    [PropertyGroupTitle("InterAural Time Delay", "")]
    public interface IInterAuralDelay : IPropertyGroup
    {
        double GetDelay(bool target);
    }
}
