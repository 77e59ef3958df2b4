/*
 * Supplies the stimulus duration for the given target flag.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli
{
    [PropertyGroupTitle("Stimulus Duration", "")]
    public interface ISimulusDuration : IPropertyGroup
    {
        double GetStimulusDuration(bool target);
    }
}
