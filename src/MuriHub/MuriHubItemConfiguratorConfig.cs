/*
 * Gives the item configurator the dataset to index into and the stimulus set used for cue, probe
 * and label lookups.
 */
using TaskPattern;

namespace MuriHub
{
	
  public class MuriHubItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{
    public MuriHubDataset dataset;
    public MuriHubStimulusSet stimulusSet;
  }

}
