using BGC.Audio.Windowing;
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Chord Window", "")]
    public interface IChordWindow : IPropertyGroup
    {
        /// <summary>
        /// Function is the windowing type from BGC.Audio.Windowing.
        /// </summary>
        Function GetWindowingFunction(); // The shape of the windows at the ramp phases.
        double GetWindowSkirtDuration(); // How long the ramps at the onset and offset phases should be.
    }
}
