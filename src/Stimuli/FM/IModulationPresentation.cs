/*
 * Returns an array of FM behaviors describing how modulation is presented.
 */
using BGC.Parameters;

namespace Stimuli.FM
{
    [PropertyGroupTitle("Modulation Presentation")]
    public interface IModulationPresentation : IPropertyGroup
    {
        FMBehavior[] GetBehavior();
    }
}
