using BGC.Parameters;
using Stimuli;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Chord Tone Count", "")]
    public interface IChordToneCount : IPropertyGroup
    {
        /// <summary>
        /// The tone count can differ between target and non-target bursts.
        /// </summary>
        int GetChordToneCount(bool target); // The number of tones in each burst.
    }
}
