using BGC.Audio;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    ///     Parameter normalization for determining the ear that will lead presentation of
    ///     a stimuli.
    /// </summary>
    [PropertyGroupTitle("Leading Ear", "")]
    public interface ILeadingEar : IPropertyGroup
    {
        /// <summary>
        /// Returns the channel that leads the presentation.
        /// </summary>
        AudioChannel Channel();
    }
}
