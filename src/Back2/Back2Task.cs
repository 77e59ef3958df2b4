/*
 * Runs the 2-back's trials. Before each trial it waits out the item's inter-trial interval.
 * NextTrial turns the algorithm's sequence index into the next item of the dataset and gives both
 * views the item's config; it returns null, which ends the task, once the index passes the last
 * item. EvaluateTrial scores the tapped button with the dataset's evaluator: a window that ended
 * unanswered selected -1 and is marked timed out. Each trial then goes to the trial logger and the
 * accumulator, whose totals the summary logger writes when the task ends. The build copies this
 * file into NewBack2.
 */
using CoreTP;
using JALVOTIA.Core;
using TaskPattern;

namespace Back2
{
  public class Back2Task : CoreTask
  {
    private CoreTimer _itiTimer;
    private Back2ItemConfigurator _itemConfigurator => ItemConfigurator as Back2ItemConfigurator;
    private Back2TaskConfig _taskConfig => Config as Back2TaskConfig;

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

    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
    {
      _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
      {
        trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
        trialOutput = TrialOutput,
        trialResult = TrialResult
      });
      if (_itemConfigurator.HasNoMoreTrials) { return null; }

      currentTrial.StimulusView()?.SetConfig(new Back2StimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
      currentTrial.ResponseView()?.SetConfig(new Back2ResponseViewConfig { itemConfig = _itemConfigurator.ResponseConfig });
      return currentTrial;
    }

    protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
    {
      int selected = ResponseOutput(trialOutput).SelectedInt;
      Back2ResponderOutput responderOutput = ResponderOutput(trialOutput) as Back2ResponderOutput;
      return new Back2TaskTrialResult
      {
        presentationTime = EFMatNonITIPresentationTime,
        responseStartTime = responderOutput.responseStartTime,
        responseTime = responderOutput.responseTime,
        response = selected,
        correctResponse = _itemConfigurator.TrialConfig.correctResponse,
        isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selected),
        timedOut = selected < 0
      };
    }

    protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
    {
      Back2TaskTrialResult result = trialResult as Back2TaskTrialResult;
      return new Back2FeedbackProperties
      {
        isCorrect = result.isCorrect,
        isTimeout = result.timedOut,
        timingConfig = _taskConfig.TimingConfig as Back2TimingConfig
      };
    }

    /// <summary>
    /// Both loggers take the task's start time and log name, and the stage and scripting context
    /// of the logging meta.
    /// </summary>
    protected override void SetupLoggers()
    {
      TrialLogger.startTime = OldEFMatPresentationTime;
      TrialLogger.logName = "Back2";
      TaskSummaryLogger.startTime = OldEFMatPresentationTime;
      TaskSummaryLogger.logName = "Back2";

      PartLoggingMeta meta = _taskConfig.LoggingMeta as PartLoggingMeta;
      if (meta == null) { return; }
      TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
      TrialLogger.serializedScriptContext = meta.serializedScriptingContext;
      TrialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
      TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
    }

    /// <summary>
    /// The trial logger reads the item off the configurator, which still holds this trial's.
    /// </summary>
    protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
    {
      (TrialLogger as Back2TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
      TrialLogger.AddResults(TrialResult, trialOutput);
    }

    protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      (TaskAccumulator as Back2Accumulator).SetTaskConfig(_taskConfig);
      TaskAccumulator.AddResults(taskTrialResult, trialOutput);
    }

    protected override void FinalizeLoggers()
    {
      TrialLogger.EndTrialLogger();
      TaskSummaryLogger.Finalize(TaskAccumulator.Output());
    }
  }

  public class Back2TaskTrial : GeneralTaskTrial { }

  /// <summary>
  /// The tapped button (-1 for none) and the item's correct one, and the Epoch times of the
  /// trial's start, its response window and its answer (-1 for none). There are no input hardware
  /// times here, so theirs stay -1.
  /// </summary>
  public class Back2TaskTrialResult : GeneralTaskTrialResult
  {
    public int response;
    public int correctResponse;
    public double presentationTime;
    public double responseStartTime;
    public double responseTime;
    public double responseStartTimeHW = -1;
    public double responseTimeHW = -1;
  }
}
