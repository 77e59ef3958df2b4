/*
 * Turns the dataset's items into what the views show. Each UpdateConfiguration takes the
 * dataset's next item and makes its item config: the item, the task's timing and the choices'
 * pictures, looked up by name in the dataset source asset; the task's part of this class, beside
 * its stimulus view, adds the stimulus. The build compiles this file into the match-to-sample task
 * too, renamed.
 */
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    public partial class ChegssItemConfig
    {
        public ChegssDatasetItem trialConfig;
        public ChegssTimingConfig timingConfig;
        public List<Sprite> choices;
    }

    public class ChegssItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public ChegssDataset dataset;
        public ChegssDatasetSourceAsset datasetSourceAsset;
        public ChegssTimingConfig timingConfig;
    }

    public partial class ChegssItemConfigurator : ITaskItemConfigurator
    {
        private ChegssItemConfiguratorConfig _config;

        partial void AddStimulus(ChegssItemConfig itemConfig);

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as ChegssItemConfiguratorConfig;
            return this;
        }

        /// <summary>
        /// When the dataset has no next item, HasTrial becomes false.
        /// </summary>
        public void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams)
        {
            Trial = _config.dataset.NextTrial() as ChegssDatasetItem;
            if (Trial == null)
            {
                return;
            }
            Stim = new ChegssItemConfig
            {
                trialConfig = Trial,
                timingConfig = _config.timingConfig,
                choices = Trial.choices.Select(_config.datasetSourceAsset.Image).ToList()
            };
            AddStimulus(Stim);
        }

        public bool HasTrial => Trial != null;

        public ChegssDatasetItem Trial { get; private set; }

        public ChegssItemConfig Stim { get; private set; }
    }
}
