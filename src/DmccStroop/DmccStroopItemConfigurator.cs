using TaskPattern;

namespace DmccStroop
{
    /// <summary>
    /// Hands the task its trials as its dataset draws them: the fixed trials in their listed order,
    /// or else those the dataset's selector picks, for its trial count or time. The trial index is
    /// not read. Trial is null once the dataset has no trial left, which ends the task.
    /// </summary>
    public class DmccStroopItemConfigurator : ITaskItemConfigurator
    {
        private DmccStroopItemConfiguratorConfig _config;

        public DmccStroopDatasetItem Trial { get; private set; }

        public bool HasItemConfig => Trial != null;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccStroopItemConfiguratorConfig;
            return this;
        }

        public void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            Trial = _config.dataset.NextTrial() as DmccStroopDatasetItem;
        }
    }

    public class DmccStroopItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccStroopDataset dataset;
        public DmccStroopStimulusSet stimulusSet;
    }
}
