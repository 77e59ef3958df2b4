/*
 * Turns the dataset's items into what the views show. Each Update takes the dataset's item at the
 * trial's index and fills a new item config with its stimulus items, each with the image of its
 * shape, and its response items, each with its image, their labels and timings, and the item's
 * inter-trial interval. The build compiles this file into the new task too.
 */
using System.Linq;
using TaskPattern;

namespace SelneZo
{
    public class SelneZoItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public SelneZoDataset dataset;
        public SelneZoStimulusSet stimulusSet;
    }

    public class SelneZoItemConfigurator : ITaskItemConfigurator
    {
        private SelneZoItemConfiguratorConfig _config;
        private SelneZoDatasetItem _trial;
        private SelneZoItemConfig _item;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as SelneZoItemConfiguratorConfig;
            return this;
        }

        /// <summary>
        /// Past the dataset's last item, HasItemConfig becomes false.
        /// </summary>
        public void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            int index = configParams.trialIndex;
            _trial = index >= 0 && index < _config.dataset.Trials.Count ? _config.dataset.Trials[index] : null;
            if (_trial == null)
            {
                return;
            }
            _item = new SelneZoItemConfig
            {
                timingConfig = new SelneZoTimingConfig { itiDuration = _trial.itiDuration },
                stimALabel = _trial.stimA,
                stimBLabel = _trial.stimB,
                probeLabel = _trial.probe,
                colorDictionary = _trial.colorDictionary,
                stimConfigs = _trial.stimulusItems.Select(stim => new StimConfig
                {
                    slotName = stim.slotName,
                    sprite = _config.stimulusSet.GetShape(stim),
                    label = stim.label,
                    fixationTiming = stim.fixationTiming,
                    topLabel = stim.topLabel,
                    bottomLabel = stim.bottomLabel,
                    bottomLabelColor = stim.bottomLabelColor
                }).ToList(),
                responseConfigs = _trial.responseItems.Select(response => new ResponseConfig
                {
                    state = response.state,
                    sprite = _config.stimulusSet.GetImage(response.imageName),
                    label = response.label,
                    timing = response.timing,
                    position = response.position
                }).ToList()
            };
        }

        public bool HasItemConfig => _trial != null;

        public SelneZoItemConfig StimConfig => _item;

        public SelneZoItemConfig ResponseConfig => _item;

        public SelneZoDatasetItem TrialConfig => _trial;
    }
}
