/*
 * Drives the trial loop for the assessment. NextTrial turns the algorithm's sequence index into
 * the next dataset trial and then gives fresh configs to the response and stimulus views.
 * EvaluateTrial scores the response, and CreateTrialFeedbackProperties passes the result and the
 * timing config on to the views' feedback.
 */
using CoreTP;
using TaskPattern;
using JALVOTIA.Core;
using Cysharp.Threading.Tasks;

namespace MuriHub
{
  public class MuriHubTask : CoreTask
  {
    private CoreTimer _itiTimer;
    private MuriHubItemConfigurator _itemConfigurator => ItemConfigurator as MuriHubItemConfigurator;
    private MuriHubTaskConfig _taskConfig => Config as MuriHubTaskConfig;

    protected override void DoPretrial(ITaskTrial trial)
    {
      WaitForITI(trial);
    }

    private async void WaitForITI(ITaskTrial trial)
    {
      if (_itiTimer == null) { _itiTimer = new CoreTimer(); }
      await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDurationSec);
      PretrialDone(trial);
    }
    protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
    {
      GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
      // ResponderOutput is cast with as, so the responder must produce a MuriHubResponderOutput
      // for timedOut to be read.
      MuriHubResponderOutput responderOutput = ResponderOutput(trialOutput) as MuriHubResponderOutput;
      return new MuriHubTaskTrialResult
      {
        isCorrect = IsCorrect(responseOutput.SelectedInt, responderOutput.timedOut),
        timedOut = responderOutput.timedOut
      };
    }

    private bool IsCorrect(int selectedValue, bool timedOut)
    {
      // A timed-out trial is scored incorrect without consulting the evaluator.
      if (timedOut) { return false; }
      return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
    }
    protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
    {
      MuriHubTaskTrialResult result = trialResult as MuriHubTaskTrialResult;
      return new MuriHubFeedbackProperties
      {
        isCorrect = result.isCorrect,
        isTimeout = result.timedOut,
        timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
      };
    }

    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
    {
      // The algorithm value is cast without a check, so this task requires an
      // InfiniteSequenceAlgorithmValue. Its SequenceIndex is used directly as the trial index.
      var sequenceValue = (InfiniteSequenceAlgorithmValue)algorithmValue;
      GeneralTaskItemConfiguratorParams configParams = new GeneralTaskItemConfiguratorParams
      {
        trialIndex = sequenceValue.SequenceIndex,
        trialOutput = TrialOutput,
        trialResult = TrialResult
      };
      // Update must run before the view configs are built, because they read the configurator's
      // current item config.
      _itemConfigurator.Update(configParams);
      // Returning null once the index passes the last trial, for example index 5 of five trials,
      // is how the run ends.
      if (_itemConfigurator.HasNoMoreTrials) { return null; }

      currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
      currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());

      return currentTrial;
    }

    protected virtual MuriHubStimulusViewConfig NextStimulusViewConfig()
    {
      return new MuriHubStimulusViewConfig
      {
        itemConfig = _itemConfigurator.StimConfig,
        timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
      };
    }

    protected virtual MuriHubResponseViewConfig NextResponseViewConfig()
    {
      return new MuriHubResponseViewConfig
      {
        itemConfig = _itemConfigurator.ResponseConfig,
        timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
      };
    }
  }

}
