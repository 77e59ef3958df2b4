/*
 * Supplies the delay between clicks for the given target flag.
 */
using BGC.Parameters;

namespace Stimuli.Clicks
{
    [PropertyGroupTitle("InterClick Delay", "")]
    public interface IInterClickDelay : IPropertyGroup
    {
        double GetDelay(bool target);
    }
}
