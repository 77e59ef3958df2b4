/*
 * Turns dataset items into sprite lists for display. Configure stores the config and creates one
 * item config with a default timing config. Each Update pulls the next item from the dataset and
 * rebuilds the stimulus and response sprites on that same object. StimConfig and ResponseConfig
 * both expose that one object.
 */
using TaskPattern;
using System.Collections.Generic;
using UnityEngine;

namespace DalbeVia {
    public class DalbeViaItemConfigurator: ITaskItemConfigurator
    {
        private DalbeViaItemConfiguratorConfig _config;
        private DalbeViaDatasetItem _trial;
        private DalbeViaItemConfig _stim;

        public DalbeViaDatasetItem Trial {
            get {
                return _trial;
            }
        }

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DalbeViaItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs() {
            // Created once and kept, so calling Configure again reuses the same item config and
            // its timing.
            if (_stim == null) {
                _stim = new DalbeViaItemConfig();
            }
            if (_stim.timingConfig == null) {
                _stim.timingConfig = new DalbeViaTimingConfig();
            }
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // When the dataset has no next item, the sprites keep their previous values and
            // HasItemConfig becomes false.
            if (!SetTrial(configParams.trialIndex)) {
                return;
            }
            SetStim();
            SetResponses();
        }

        public bool HasItemConfig {
            get {
                return _trial != null;
            }
        }

        public DalbeViaItemConfig StimConfig {
            get {
                return _stim;
            }
        }

        public DalbeViaItemConfig ResponseConfig {
            get {
                return _stim;
            }
        }

        public DalbeViaDatasetItem TrialConfig {
            get {
                return _trial;
            }
        }

        protected virtual bool SetTrial(int trialIndex) {
            // Each call advances the dataset's own position through NextTrial, so calling Update
            // twice for one trial moves past an item.
            _trial = _config.dataset.NextTrial() as DalbeViaDatasetItem;
            return _trial != null;
        }

        protected virtual void SetStim() {
            _stim.stimArrows = Arrows(_trial.stim);
        }

        /// <summary>
        /// Each character is looked up as a one-character string in the stimulus set, so a
        /// five-character string gives five sprites in the same order.
        /// </summary>
        private List<Sprite> Arrows(string arrows) {
            List<Sprite> result = new List<Sprite>();
            foreach (var c in arrows) {
                result.Add(_config.stimulusSet.GetArrow(c.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Both response rows are rebuilt on every trial.
        /// </summary>
        protected virtual void SetResponses() {
            _stim.resp1Arrows = Arrows(_trial.resp1);
            _stim.resp2Arrows = Arrows(_trial.resp2);
        }

    }
}
