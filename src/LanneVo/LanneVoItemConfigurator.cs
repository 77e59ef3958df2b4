/*
 * Turns the dataset's items into what the views show. Each Update takes the dataset's next item
 * and fills the one item config with its left and right stimuli, looked up by name in the
 * stimulus set, and its two choices. The build compiles this file into the new Simon task too.
 */
using TaskPattern;

namespace LanneVo
{
    public class LanneVoItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public LanneVoDataset dataset;
        public LanneVoStimulusSet stimulusSet;
    }

    public class LanneVoItemConfigurator : ITaskItemConfigurator
    {
        private LanneVoItemConfiguratorConfig _config;
        private LanneVoDatasetItem _trial;
        private readonly LanneVoItemConfig _item = new LanneVoItemConfig();

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as LanneVoItemConfiguratorConfig;
            return this;
        }

        /// <summary>
        /// When the dataset has no next item, HasItemConfig becomes false.
        /// </summary>
        public void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            _trial = _config.dataset.NextTrial() as LanneVoDatasetItem;
            if (_trial == null)
            {
                return;
            }
            _item.stimLeft = _config.stimulusSet.GetStimulus(_trial.stimLeft);
            _item.stimRight = _config.stimulusSet.GetStimulus(_trial.stimRight);
            _item.choiceA = _trial.resp1;
            _item.choiceB = _trial.resp2;
        }

        public bool HasItemConfig => _trial != null;

        public LanneVoItemConfig StimConfig => _item;

        public LanneVoItemConfig ResponseConfig => _item;

        public LanneVoDatasetItem TrialConfig => _trial;
    }
}
