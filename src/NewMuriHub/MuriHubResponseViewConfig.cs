/*
 * Button labels in the item config, plus timing, for the response view.
 */
using TaskPattern;

namespace NewMuriHub
{
// Summary:
// Configuration for building instance of a response view
public class MuriHubResponseViewConfig : ITaskViewConfig
{
    public MuriHubItemConfig itemConfig;
    public MuriHubTimingConfig timingConfig;
}
}
