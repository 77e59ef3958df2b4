using BGC.Parameters;
using Stimuli.MultiBurst;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Chord Duration", "")]
    [PropertyGroupInfo("The duration of each burst.")]
    public interface IChordDuration : IPropertyGroup
    {
        double GetChordDuration(bool target); // The length of time over which the bursts play from beginning to end.
        /// <summary>
        /// Takes no target flag, so one limit covers both target and non-target chords.
        /// </summary>
        double GetChordDurationLimit();
    }
}
