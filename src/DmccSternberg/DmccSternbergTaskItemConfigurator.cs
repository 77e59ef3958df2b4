/*
 * Turns the dataset trial at a given index into the stimulus and response settings the views read.
 * Configure must be called before Update: it stores the config and creates a single item config,
 * with its own timing object, that is reused for every trial. Each Update selects the trial. Only
 * when the index is valid does it overwrite the word lists, probe, timings and button labels on
 * that shared object.
 */
using System.Collections.Generic;
using BGC.Extensions;
using TaskPattern;
using TP = TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergItemConfig
	{
		public List<string> list1;
		public List<string> list2;
		public string probe;
		public string button1Label;
		public string button2Label;
		public DmccSternbergTimingConfig timingConfig;
	}


	public class DmccSternbergItemConfigurator : ITaskItemConfigurator
	{
		protected DmccSternbergItemConfiguratorConfig _config;
		protected DmccSternbergDatasetItem _trial;
		protected DmccSternbergItemConfig _stim;
		public DmccSternbergDatasetItem Trial { get { return _trial; } }



		public virtual TP.ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
		{
			_config = config as DmccSternbergItemConfiguratorConfig;
			CreateStimRespItemConfigs();
			return this;
		}


		protected virtual void CreateStimRespItemConfigs()
		{
			if (_stim == null)
			{
				_stim = new DmccSternbergItemConfig();
			}
			// Keeps any existing timing object, so references that views already hold stay current
			// across trials.
			_stim.timingConfig = _stim.timingConfig ?? new DmccSternbergTimingConfig();
		}


		public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
		{
			// An out-of-range index clears the trial, so HasItemConfig becomes false while the
			// previous stimulus values stay in place.
			if (!SetTrial(configParams.trialIndex))
			{
				return;
			}

			SetStim();
			SetResponses();
		}


		public bool HasItemConfig { get { return _trial != null; } }
		public DmccSternbergItemConfig StimConfig { get { return _stim; } }
		/// <summary>
		/// The stimulus and response configs are the same object, so a change through one shows in
		/// the other.
		/// </summary>
		public DmccSternbergItemConfig ResponseConfig { get { return _stim; } }
		public DmccSternbergDatasetItem TrialConfig { get { return _trial; } }


		protected virtual bool SetTrial(int trialIndex)
		{
			DmccSternbergDataset dataset = _config.dataset;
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
			// The word lists are assigned by reference, so any code that edits them also edits the
			// dataset item.
			_stim.list1 = _trial.list1;
			_stim.list2 = _trial.list2;
			_stim.probe = _trial.probe;
			_stim.timingConfig.list1Duration = _trial.list1Duration;
			_stim.timingConfig.list2Duration = _trial.list2Duration;
			_stim.timingConfig.delay = _trial.delay;
			_stim.timingConfig.iti = _trial.iti;
		}


		protected virtual void SetResponses()
		{
			_stim.timingConfig.probeDuration = _trial.probeDuration;
			_stim.button1Label = _trial.button1Label;
			_stim.button2Label = _trial.button2Label;
		}
	}


	public class DmccSternbergItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{
		public DmccSternbergDataset dataset;
		public DmccSternbergStimulusSet stimulusSet;
	}
}
