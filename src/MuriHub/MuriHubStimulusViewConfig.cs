/*
 * Gives the stimulus view the trial's item config and the timing config.
 */
using TaskPattern;

namespace MuriHub
{
  public class MuriHubStimulusViewConfig : ITaskViewConfig
  {
    public MuriHubItemConfig itemConfig;
    public MuriHubTimingConfig timingConfig;
  }
}
