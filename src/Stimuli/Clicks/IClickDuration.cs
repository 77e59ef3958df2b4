/*
 * Supplies a click duration for the given target flag and a maximum duration that takes no flag.
 */
using BGC.Parameters;

namespace Stimuli.Clicks
{
    [PropertyGroupTitle("Click Duration", "ClickDuration")]
    public interface IClickDuration : IPropertyGroup
    {
        double GetDuration(bool target);
        double GetMaxDuration();
    }
}
