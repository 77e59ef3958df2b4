/*
 * Supplies the interval between successive bursts and a separate limit value; the info text notes
 * the interval may be negative so ramps overlap.
 */
using BGC.Parameters;
using Stimuli.MultiBurst;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("InterChord Interval", "")]
    [PropertyGroupInfo("The duration between each successive burst (This can be negative to overlap the ramps, but use cautiously).")]
    public interface IInterChordInterval : IPropertyGroup
    {
        double GetInterChordInterval();
        double GetInterChordIntervalLimit();
    }
}
