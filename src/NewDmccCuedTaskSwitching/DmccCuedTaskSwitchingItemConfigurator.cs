/*
 * Turns the trial at a given index into the display settings for that trial. Configure stores the
 * dataset and stimulus set and creates the single settings object, so it must run before Update.
 * Each Update looks up the trial, then SetStim and SetResponses copy text, labels and durations
 * into that same object, resolving color names through the stimulus set. StimConfig and
 * ResponseConfig both return that one object.
 */
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfigurator : ITaskItemConfigurator
    {
        DmccCuedTaskSwitchingItemConfiguratorConfig _config;
        DmccCuedTaskSwitchingDatasetItem _trial;
        DmccCuedTaskSwitchingItemConfig _stim;

        public DmccCuedTaskSwitchingDatasetItem Trial => _trial;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccCuedTaskSwitchingItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            // The object is created only when absent, so a repeated Configure call keeps the
            // existing object and its timing config.
            if(_stim == null)
            {
                _stim = new DmccCuedTaskSwitchingItemConfig();
            }
            _stim.timingConfig ??= new DmccCuedTaskSwitchingTimingConfig();
        }
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // An out-of-range index clears the current trial, which makes HasItemConfig false, and
            // returns before _stim is touched, so _stim keeps the previous trial's values.
            if(!SetTrial(configParams.trialIndex))
            {
                return;
            }

            SetStim();
            SetResponses();
        }

        public bool HasItemConfig{ get { return _trial != null; } }
        public DmccCuedTaskSwitchingItemConfig StimConfig => _stim;
        public DmccCuedTaskSwitchingItemConfig ResponseConfig => _stim;
        public DmccCuedTaskSwitchingDatasetItem TrialConfig => _trial;

        protected virtual bool SetTrial(int trialIndex)
        {
            var dataset = _config.dataset;
            // Valid indexes run from 0 to Trials.Count - 1; with 10 trials, both -1 and 10 are
            // rejected.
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
            _stim.cueColor = _config.stimulusSet.GetNamedColor(_trial.cueColor);
            _stim.probe = _trial.probe;
            _stim.probeColor = _config.stimulusSet.GetNamedColor(_trial.probeColor);

            _stim.timingConfig.cueDuration = _trial.cueDuration;
            _stim.timingConfig.delayDuration = _trial.delayDuration;
            _stim.timingConfig.feedbackDuration = _trial.feedbackDuration;
            _stim.timingConfig.itiDuration = _trial.itiDuration;


        }

        protected virtual void SetResponses()
        {
            _stim.timingConfig.probeDuration = _trial.probeDuration;
            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
    }

}
