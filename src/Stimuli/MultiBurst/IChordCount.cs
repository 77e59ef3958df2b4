using BGC.Parameters;
using Stimuli.MultiBurst;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Chord Count", "")]
    [PropertyGroupInfo("The number of bursts in each interval.")]
    public interface IChordCount : IPropertyGroup
    {
        /// <summary>
        /// The count can differ between target and non-target intervals.
        /// </summary>
        int GetChordCount(bool target); // The number of bursts the auditory stimulus should play in each interval.
    }
}
