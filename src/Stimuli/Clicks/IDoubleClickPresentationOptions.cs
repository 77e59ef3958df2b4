/*
 * Supplies the primary and secondary audio channels for a two-click presentation, under the
 * Channel Options title.
 */
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.Clicks
{
    [PropertyGroupTitle("Channel Options", "")]
    public interface IDoubleClickPresentationOptions : IPropertyGroup
    {
        AudioChannel GetPrimaryAudioChannel();
        AudioChannel GetSecondaryAudioChannel();
    }
}
