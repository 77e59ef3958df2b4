/*
 * Turns one dataset trial into the settings the views use. Configure creates a single reusable
 * DmccAxCptItemConfig. Each Update then picks the trial by index, overwrites that same object with
 * the trial's cue, probe, border and timing, and builds a new trial config. StimConfig and
 * ResponseConfig return that one shared object, so anyone holding it sees the next trial's values
 * after the next Update.
 */
using UnityEngine;
using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// bcPosition holds the numeric offset from PositionOffset, not the JSON string.
    /// </summary>
    public class DmccAxCptItemConfig
    {
        public DmccAxCptTimingConfig timingConfig;

        public string cue;
        public string probe;
        public Color borderColor;
        public float bcPosition;
        public string button1Label;
        public string button2Label;
    }

    public class DmccAxCptItemConfigurator : TaskPattern.ITaskItemConfigurator
    {
        private DmccAxCptItemConfiguratorConfig _config;
        private DmccAxCptDatasetItem _trial;
        private DmccAxCptItemConfig _stim;
        public DmccAxCptDatasetItem Trial { get => _trial; }

        public TaskPattern.ITaskTrialConfig TaskTrialConfig { get; set; }

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccAxCptItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            // The null checks keep existing objects, so a second Configure call reuses the same
            // stim object and timing config.
            if (_stim == null)
            {
                _stim = new DmccAxCptItemConfig();
            }

            if (_stim.timingConfig == null) { _stim.timingConfig = new DmccAxCptTimingConfig();}
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // An out-of-range index clears the trial and returns early, so the stim values and
            // TaskTrialConfig of the previous trial stay in place while HasItemConfig reports
            // false.
            if (SetTrial(configParams.trialIndex) == false)
            {
                return;
            }
            // SetTrial has to succeed first, because all three steps below read _trial.
            SetStim();
            SetResponses();
            SetTrialConfig();
        }

        public bool HasItemConfig { get => _trial != null; }
        public DmccAxCptItemConfig StimConfig { get => _stim; }
        public DmccAxCptItemConfig ResponseConfig { get => _stim; }
        public DmccAxCptDatasetItem TrialConfig { get => _trial; }

        protected virtual void SetTrialConfig()
        {
            TaskTrialConfig = new DmccAxCptTaskTrialConfig
            {
                UsesElements = Trial.HasTrialElements,
                TrialElementConfigs = Trial.trialElements,
                ViewElementsProvider = _config.viewElementsProvider
            };
        }

        protected virtual bool SetTrial(int trialIndex)
        {
            DmccAxCptDataset dataset = _config.dataset;
            if (trialIndex < 0 || trialIndex >= dataset.Trials.Count)
            {
                _trial = null;
                return false;
            }
            _trial = dataset.Trials[trialIndex];
            return true;
        }

        protected virtual void SetStim()
        {
            _stim.cue = _trial.cue;
            _stim.probe = _trial.probe;
            _stim.borderColor = _trial.borderColorObject;
            _stim.bcPosition = PositionOffset();
            _stim.timingConfig.cueDuration = _trial.cueDuration;
            _stim.timingConfig.delayDuration = _trial.delayDuration;
            _stim.timingConfig.borderDuration = _trial.borderDuration;
            _stim.timingConfig.itiDuration = _trial.itiDuration;
            _stim.timingConfig.response1Timeout = _trial.response1Timeout;
            _stim.timingConfig.response2Timeout = _trial.response2Timeout;
        }

        private int PositionOffset()
        {
            // "center" gives 0 and "up" gives 1; any other value, including "below", a misspelling
            // or null, gives -1.
            if (_trial.bcPosition == "center")
            {
                return 0;
            }
            else if (_trial.bcPosition == "up")
            {
                return 1;
            }
            return -1;
        }

        protected virtual void SetResponses()
        {
            // probeDuration is copied here and not in SetStim, so both methods must run to fill
            // the whole timing config.
            _stim.timingConfig.probeDuration = _trial.probeDuration;

            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
    }

    public class DmccAxCptItemConfiguratorConfig : TaskPattern.ITaskItemConfiguratorConfig
    {
        public DmccAxCptDataset dataset;
        public DmccAxCptStimulusSet stimulusSet;
        public JALVOTIA.Core.ICoreViewElementsProvider viewElementsProvider;
    }
}
