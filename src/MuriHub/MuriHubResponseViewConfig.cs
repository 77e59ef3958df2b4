/*
 * Gives the response view the trial's item config and the timing config.
 */
using TaskPattern;

namespace MuriHub
{
  public class MuriHubResponseViewConfig : ITaskViewConfig
  {
    public MuriHubItemConfig itemConfig;
    public MuriHubTimingConfig timingConfig;
  }

}
