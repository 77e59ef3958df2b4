/*
 * Supplies the audio channel for presentation, under the Presentation title.
 */
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli
{
    [PropertyGroupTitle("Presentation", "")]
    public interface IPresentationOptions : IPropertyGroup
    {
        AudioChannel GetAudioChannel();
    }
}
