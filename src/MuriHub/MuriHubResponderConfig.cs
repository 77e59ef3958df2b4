/*
 * Adds the timing config from which the responder reads its trial timeout.
 */
using TaskPattern;

namespace MuriHub
{
  public class MuriHubResponderConfig : GeneralTaskResponderConfig
  {
    public MuriHubTimingConfig timingConfig;
  }

}
