/*
 * Supplies the inter-stimulus duration; the getter takes no target flag.
 */
using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("InterStimulus Duration", "")]
    public interface IInterStimulusDuration : IPropertyGroup
    {
        double GetDuration();
    }
}
