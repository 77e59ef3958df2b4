/*
 * Turns the dataset trial at a given index into view settings. Configure stores the config and
 * creates a single MuriHubItemConfig. Each Update picks the trial and then refills that same
 * object with stimulus and response values. As a result, StimConfig and ResponseConfig return one
 * shared instance whose contents change every trial.
 */
using TaskPattern;
using UnityEngine;
using System.Linq;

namespace MuriHub
{
  public class MuriHubItemConfigurator : ITaskItemConfigurator
  {
    private MuriHubItemConfiguratorConfig _config;
    private MuriHubDatasetItem _trial;
    private MuriHubItemConfig _stim;
    public MuriHubDatasetItem Trial => _trial;

    public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
    {
      _config = config as MuriHubItemConfiguratorConfig;
      CreateStimRespItemConfigs();
      return this;
    }

    protected virtual void CreateStimRespItemConfigs()
    {
      if (_stim == null) { _stim = new MuriHubItemConfig(); }
    }

    public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
    {
      if (!SetTrial(configParams.trialIndex)) { return; }
      SetStim();
      SetResponses();
    }

    public bool HasNoMoreTrials => _trial == null;
    public MuriHubItemConfig StimConfig => _stim;
    public MuriHubItemConfig ResponseConfig => _stim;
    public MuriHubDatasetItem TrialConfig => _trial;

    protected virtual bool SetTrial(int trialIndex)
    {
      MuriHubDataset dataset = _config.dataset;
      // An index outside the list clears _trial, which HasNoMoreTrials reports as the end of the
      // task. The stimulus object keeps the previous trial's values.
      if (trialIndex < 0 || trialIndex >= dataset.Trials.Count) { _trial = null; return false; }
      _trial = dataset.Trials[trialIndex];
      return true;
    }

    protected virtual void SetStim() {
      _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
      _stim.image = _config.stimulusSet.GetProbe(_trial.probe);
      _stim.stimDisplayTime = _trial.stimDisplayTime;
      _stim.trialTimoutTime = _trial.trialTimoutTime;
    }

    protected virtual void SetResponses() {
      // A correctResponse of 0 marks a trial without a response, and both buttons get the "NA"
      // label. Otherwise button A, index 0, is non-match and button B, index 1, is match.
      _stim.isNoResponse = _trial.correctResponse == 0;
      if (_stim.isNoResponse)
      {
        _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("NA");
        _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("NA");
        return;
      }
      _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("non_match");
      _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("match");
    }

  }

}
