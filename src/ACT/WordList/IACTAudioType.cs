using BGC.Audio;
using BGC.Parameters;

namespace ACT.WordList
{
    /// <summary>
    /// Types of ACT's word list audio.
    /// </summary>
    [PropertyGroupTitle("Audio Type", "AudioType")]
    [PropertyGroupInfo("The type of audio to play.")]
    public interface IACTAudioType : IPropertyGroup
    {
        /// <summary>
        /// Exposes the audio as a BGC stream rather than a Unity AudioClip.
        /// </summary>
        IBGCStream AudioStream { get; }
    }
}
