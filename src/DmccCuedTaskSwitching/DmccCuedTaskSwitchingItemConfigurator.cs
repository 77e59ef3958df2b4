/*
 * Turns one dataset trial into display settings for the current trial index. Configure stores the
 * config and creates a single reusable ItemConfig with its own timing config. Update then selects
 * the trial and writes into that object: cue and probe text, colors resolved by name through the
 * stimulus set, durations and button labels. Configure must run before Update. StimConfig and
 * ResponseConfig return the same object.
 */
using TaskPattern;

namespace DmccCuedTaskSwitching {
	/**
		The configurators are instantiated by the TaskLoaders that fetch data from
		the relevant data source. Therefore, formally, Dataset.cs should extend a generic
		class StimulusOutcomeItemConfig. The configurator contains all timing and display info.
	*/
	public class DmccCuedTaskSwitchingItemConfigurator: ITaskItemConfigurator
	{
		private DmccCuedTaskSwitchingItemConfiguratorConfig _config;
		private DmccCuedTaskSwitchingDatasetItem _trial;
		private DmccCuedTaskSwitchingItemConfig _stim;
		public DmccCuedTaskSwitchingDatasetItem Trial { get { return _trial; } }

		//=== ITaskItemConfigurator ===
		public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
		{
			// A config of any other type leaves _config null, and the next Update then throws in
			// SetTrial.
			_config = config as DmccCuedTaskSwitchingItemConfiguratorConfig;
			CreateStimRespItemConfigs();
			return this;
		}
		
		protected virtual void CreateStimRespItemConfigs()
		{	
			// The object is created only once, so a repeated Configure reuses it and keeps its
			// values.
			if (_stim == null) _stim = new DmccCuedTaskSwitchingItemConfig();
			
			if (_stim.timingConfig == null) _stim.timingConfig = new DmccCuedTaskSwitchingTimingConfig();
		}

		public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
		{
			// On an out-of-range index nothing is copied, HasItemConfig turns false, and _stim
			// still holds the previous trial's values.
			if (!SetTrial(configParams.trialIndex)) return;
			SetStim();
			SetResponses();
		}
		
		public bool HasItemConfig { get { return _trial != null; } }
		public DmccCuedTaskSwitchingItemConfig StimConfig { get { return _stim; } }
		/// <summary>
		/// Returns the same object as StimConfig, so response and stimulus settings are always in
		/// sync.
		/// </summary>
		public DmccCuedTaskSwitchingItemConfig ResponseConfig { get { return _stim; } }
		public DmccCuedTaskSwitchingDatasetItem TrialConfig { get { return _trial; } }
		
		protected virtual bool SetTrial(int trialIndex)
		{
			var dataSet = _config.dataset;
			// With 10 trials, index 10 or -1 clears the trial. For the empty tutorial dataset,
			// every index fails.
			if (trialIndex < 0 || trialIndex >= dataSet.Trials.Count)
			{
				_trial = null;
				return false;
			}

			_trial = dataSet.Trials[trialIndex];
			return true;
		}

		protected virtual void SetStim()
		{	
			_stim.cue = _trial.cue;
			_stim.cueColor = _config.stimulusSet.GetNamedColor(_trial.cueColor);
			
			_stim.probe = _trial.probe;
			_stim.probeColor = _config.stimulusSet.GetNamedColor(_trial.probeColor);


			// probeDuration is set in SetResponses, so both methods must run for complete timing;
			// Update calls them in that order.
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
