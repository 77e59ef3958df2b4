/*
 * Responder settings plus the timing whose trialTimoutTime sets the timeout.
 */
using TaskPattern;

namespace NewMuriHub
{
public class MuriHubResponderConfig: GeneralTaskResponderConfig
{
    public MuriHubTimingConfig timingConfig;
}
}
