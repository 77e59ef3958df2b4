/*
 * Image, outline colour and display time for the stimulus view, plus timing.
 */
using TaskPattern;

namespace NewMuriHub
{
// Summary:
// Configuration for building instance of a view
public class MuriHubStimulusViewConfig : ITaskViewConfig
{
    public MuriHubItemConfig itemConfig;
    public MuriHubTimingConfig timingConfig;
}
}
