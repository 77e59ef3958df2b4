/*
 * A target composition with a fixed tone set: a random source, a frequency per index and the
 * target tone count.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    public interface IFixedTargetToneComposition : ITargetComposition, IPropertyGroup, IRandomizer
    {
        System.Random Randomizer { get; }

        double GetTargetFrequency(int index);

        int GetTargetToneCount();
    }
}
