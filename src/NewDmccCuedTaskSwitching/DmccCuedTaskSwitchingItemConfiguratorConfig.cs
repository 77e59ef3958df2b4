/*
 * Supplies the item configurator with its trial dataset and the stimulus set that resolves color
 * names.
 */
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccCuedTaskSwitchingDataset dataset;
        public DmccCuedTaskSwitchingStimulusSet stimulusSet;
    }
}
