/*
 * What the item configurator reads: the dataset it takes its items from and the stimulus set
 * whose arrows it shows.
 */
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DalbeViaDataset dataset;
        public DalbeViaStimulusSet stimulusSet;
    }
}
