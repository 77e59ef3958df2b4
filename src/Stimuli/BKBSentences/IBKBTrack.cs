using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.BKBSentences
{
    /// <summary>
    /// Same members as IDichoticTrack. Each track can be excluded and transformed on its own.
    /// </summary>
    [PropertyGroupTitle("Dichotic Track", "")]
    public interface IBKBTrack : IPropertyGroup
    {
        bool IncludeTrack { get; } // Whether or not this track is played during the test.

        // Level Regulation
        bool HasLevelRegulation();

        // Apply Transforms
        IBGCStream ApplyTransforms(IBGCStream inputStream, bool target);
    }
}
