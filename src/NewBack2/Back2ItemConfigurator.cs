/*
 * Prepares display settings for the trial at a given index. Configure must run first: it stores
 * the config and creates a single Back2ItemConfig that every later Update refills, so StimConfig
 * and ResponseConfig return the same object. Update selects the trial, then sets the stimulus and
 * response labels from it.
 */
using System;
using System.Linq;
using UnityEngine;
using BGC.Random;

namespace NewBack2 {
public class Back2ItemConfigurator : TaskPattern.ITaskItemConfigurator {
  private Back2ItemConfiguratorConfig _config;
  private Back2DatasetItem _trial;
  private Back2ItemConfig _stim;

  public Back2DatasetItem Trial { get => _trial; }

  public virtual TaskPattern.ITaskItemConfigurator Configure(
      TaskPattern.ITaskItemConfiguratorConfig config) {
    _config = config as Back2ItemConfiguratorConfig;
    CreateStimRespItemConfigs();
    return this;
  }

  protected virtual void CreateStimRespItemConfigs() {
    if (_stim == null) {
      _stim = new Back2ItemConfig();
    }
  }

  public virtual void Update(TaskPattern.GeneralTaskItemConfiguratorParams configParams) {
    // An out-of-range index clears the trial, so HasNoMoreTrials becomes true and the previous
    // trial's display settings stay as they were.
    if (!SetTrial(configParams.trialIndex)) {
      return;
    }
    SetStim();
    SetResponses();
  }

  public bool HasNoMoreTrials { get => _trial == null; }
  public Back2ItemConfig StimConfig { get => _stim; }
  public Back2ItemConfig ResponseConfig { get => _stim; }
  public Back2DatasetItem TrialConfig { get => _trial; }

  protected virtual bool SetTrial(int trialIndex) {
    Back2Dataset dataset = _config.dataset;
    if (trialIndex < 0 || trialIndex >= dataset.Trials.Count) {
      _trial = null;
      return false;
    }
    _trial = dataset.Trials[trialIndex];
    return true;
  }

  protected virtual void SetStim() {
    _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
    _stim.image = _config.stimulusSet.GetProbe(_trial.probe);
    _stim.stimDisplayTime = _trial.stimDisplayTime;
    // For example, correctResponse 1 uses responseTimoutTime, while -1 uses
    // noResponseRequiredTimeoutTime (8 and 5 seconds by item default).
    _stim.responseTimeOutTime =
        _trial.correctResponse >= 0 ? _trial.responseTimoutTime : _trial.noResponseRequiredTimeoutTime;
  }

  protected virtual void SetResponses() {
    // Only a value of exactly -1 shows the NA labels.
    _stim.isNoResponse = (_trial.correctResponse == -1);
    if (_stim.isNoResponse) {
      _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("NA");
      _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("NA");
    } else {
      _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("non_match");
      _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("match");
    }
  }
}
}
