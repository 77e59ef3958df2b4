/*
 * Supplies the initial integer step value under the Initial Step Value title.
 */
using BGC.Parameters;

namespace Stimuli.Dial
{
    [PropertyGroupTitle("Initial Step Value", "")]
    public interface IStepValue : IPropertyGroup
    {
        int GetStepValue();
    }
}
