using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.DichoticSentences
{
    /// <summary>
    /// Same members as IBKBTrack. ApplyTransforms takes and returns an IBGCStream.
    /// </summary>
    [PropertyGroupTitle("Dichotic Track", "")]
    public interface IDichoticTrack : IPropertyGroup
    {
        bool IncludeTrack { get; } // Whether or not we want to include this track in the final mix.

        // Level Regulation
        bool HasLevelRegulation();

        // Apply Transforms
        IBGCStream ApplyTransforms(IBGCStream inputStream, bool target);
    }
}
