/*
 * Turns the dataset's items into what the views show. Each Update takes the dataset's next item
 * and fills the one item config with its stimulus and its two choices: the word before each
 * entry's slash, in the ink that the stimulus set names after it. The build compiles this file
 * into the new task too.
 */
using TaskPattern;

namespace VelveTor
{
    public class VelveTorItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public VelveTorDataset dataset;
        public VelveTorStimulusSet stimulusSet;
    }

    public class VelveTorItemConfigurator : ITaskItemConfigurator
    {
        private VelveTorItemConfiguratorConfig _config;
        private VelveTorDatasetItem _trial;
        private readonly VelveTorItemConfig _item = new VelveTorItemConfig();

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as VelveTorItemConfiguratorConfig;
            return this;
        }

        /// <summary>
        /// When the dataset has no next item, HasItemConfig becomes false.
        /// </summary>
        public void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            _trial = _config.dataset.NextTrial() as VelveTorDatasetItem;
            if (_trial == null)
            {
                return;
            }
            SetWord(_item.stim, _trial.stim);
            SetWord(_item.choice1, _trial.resp1);
            SetWord(_item.choice2, _trial.resp2);
        }

        /// <summary>
        /// "RED/blue" is the word RED in the blue ink.
        /// </summary>
        private void SetWord(VelveTorWord shown, string entry)
        {
            string[] parts = entry.Split('/');
            shown.word = parts[0];
            shown.ink = _config.stimulusSet.GetInk(parts.Length > 1 ? parts[1] : "");
        }

        public bool HasItemConfig => _trial != null;

        public VelveTorItemConfig StimConfig => _item;

        public VelveTorItemConfig ResponseConfig => _item;

        public VelveTorDatasetItem TrialConfig => _trial;
    }
}
