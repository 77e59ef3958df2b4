/*
 * Supplies the intertrial interval duration; the getter takes no target flag.
 */
using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Intertrial Interval", "")]
    public interface IIntertrialInterval : IPropertyGroup
    {
        double GetDuration();
    }
}
