/*
 * Supplies the gap's temporal offset for the given target flag; an offset of zero leaves the
 * middle of the gap at the middle of the stimulus.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli.GapDetection
{
    [PropertyGroupTitle("Gap Position", "GapPosition")]
    [PropertyGroupInfo("The temporal offset of the middle of the gap relative to the middle of the stimulus. " +
                       "Positive values delay the onset of the gap, " +
                       "moving it later in the stimulus.")]
    public interface IGapPosition : IPropertyGroup
    {
        double GetOffset(bool target);
    }
}
