/*
 * Supplies the audio channel that leads a single-click presentation, titled Leading Channel.
 */
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.Clicks
{
    [PropertyGroupTitle("Leading Channel", "")]
    public interface ISingleClickPresentationOptions : IPropertyGroup
    {
        AudioChannel GetLeadingAudioChannel();
    }
}
