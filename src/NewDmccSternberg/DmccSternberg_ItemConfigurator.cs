using System.Collections.Generic;
using TaskPattern;

namespace NewDmccSternberg
{
//
// A single reference to all item information used by the stim and response views
//
public class DmccSternbergItemConfig 
{
	public System.Collections.Generic.List<string> list1;
	public System.Collections.Generic.List<string> list2;
	public string probe;
	public string button1Label;
	public string button2Label;
	public DmccSternbergTimingConfig timingConfig;
}

// Configures itemConfig and cell config for the cell views. Also updated with every trial.
public class DmccSternbergItemConfigurator : ITaskItemConfigurator
{
	DmccSternbergItemConfiguratorConfig _config;
	DmccSternbergDatasetItem _trial;
	DmccSternbergItemConfig _stim;

	public DmccSternbergDatasetItem Trial {
		get { return _trial; }
	}

	// We can configure the itemConfigurator with what it needs to know at task start
	public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config) {
		_config = config as DmccSternbergItemConfiguratorConfig;

		// - Stim and Response configs should be initialized at task start
		CreateStimRespItemConfigs();

		return this;
	}

	// Item configs and cells are created at task start to ensure they exist before any views.  They are
	// then updated individually prior to being configured in Update().
	protected virtual void CreateStimRespItemConfigs() {
		// Creates only what is missing, so a repeat Configure keeps the objects views may already
		// hold.
		if (_stim == null) {
			_stim = new DmccSternbergItemConfig();
		}
		if (_stim.timingConfig == null) {
			_stim.timingConfig = new DmccSternbergTimingConfig();
		}
	}

	// We update the item configurator for each trial
	public virtual void Update(GeneralTaskItemConfiguratorParams configParams) {

		// Get the current trial configuration
		if (!SetTrial(configParams.trialIndex)) {
			return;
		}

		SetStim();
		SetResponses();
	}

	public bool HasItemConfig {
		get { return _trial != null; }
	}

	/// <summary>
	/// StimConfig and ResponseConfig are the same object; SetStim and SetResponses each fill part
	/// of it.
	/// </summary>
	public DmccSternbergItemConfig StimConfig {
		get { return _stim; }
	}
	
	public DmccSternbergItemConfig ResponseConfig {
		get { return _stim; }
	}

	public DmccSternbergDatasetItem TrialConfig {
		get { return _trial; }
	}

	// Reuse a trial and cell collection configuration for stim and respones
	protected virtual bool SetTrial(int trialIndex) {
		DmccSternbergDataset dataset = _config.dataset;

		if (trialIndex < 0 || trialIndex >= dataset.Trials.Count) {
			_trial = null;
			return false;
		}

		// Only get cell config data if we are getting a new trial
		if (_trial == null || _trial != dataset.Trials[trialIndex]) {
			_trial = dataset.Trials[trialIndex];
		}

		return true;
	}

	// MUST be implemented for your own stimulus configuration
	protected virtual void SetStim() {
		// The lists are the dataset item's own lists, not copies, so edits through the stim config
		// change the trial.
		_stim.list1 = _trial.list1;
		_stim.list2 = _trial.list2;
		_stim.probe = _trial.probe;
		_stim.timingConfig.list1Duration = _trial.list1Duration;
		_stim.timingConfig.list2Duration = _trial.list2Duration;
		_stim.timingConfig.delay = _trial.delay;
		_stim.timingConfig.iti = _trial.iti;
	}

	// MUST be implemented for your own response configuration
	protected virtual void SetResponses() {
		// Probe duration is set here with the responses, not in SetStim.
		_stim.timingConfig.probeDuration = _trial.probeDuration;
		_stim.button1Label = _trial.button1Label;
		_stim.button2Label = _trial.button2Label;
	}
}

} // end namespace
