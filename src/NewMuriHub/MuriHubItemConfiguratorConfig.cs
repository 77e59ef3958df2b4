/*
 * Trial list and the colour, image and label lookups that the item configurator reads.
 */
using TaskPattern;

namespace NewMuriHub
{
// Summary:
// Configuration for concrete example of a item configurator
public class MuriHubItemConfiguratorConfig : ITaskItemConfiguratorConfig {
    public MuriHubDataset dataset;
    public MuriHubStimulusSet stimulusSet;
}
}
