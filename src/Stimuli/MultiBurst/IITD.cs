/*
 * Returns an array of time delays, under the ITD title.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("ITD", "")]
    public interface IITD : IPropertyGroup
    {
        double[] GetTimeDelays();
    }
}
