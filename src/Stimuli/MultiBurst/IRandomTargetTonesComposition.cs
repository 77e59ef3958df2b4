/*
 * A target composition with a random source and a target tone count, but no per-index frequencies.
 */
using BGC.Parameters;

namespace Stimuli.MultiBurst
{
    public interface IRandomTargetTonesComposition : ITargetComposition, IPropertyGroup, IRandomizer
    {
        System.Random Randomizer { get; }
        int GetTargetToneCount();
    }
}
