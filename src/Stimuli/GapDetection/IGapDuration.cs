/*
 * Supplies the gap duration for the given target flag and a maximum duration that takes no flag.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli.GapDetection
{
    [PropertyGroupTitle("Gap Duration", "GapDuration")]
    public interface IGapDuration : IPropertyGroup
    {
        double GetDuration(bool target);
        double GetMaxDuration();
    }
}
