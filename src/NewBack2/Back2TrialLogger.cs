/*
 * Writes the Back2 trial log: a start event, one record per trial that combines the current
 * trial's stimulus fields with the response result, and an end event. SetConfigurator must be
 * called before results arrive, since each record reads itemConfigurator.Trial. AddResults
 * therefore has to run while that configurator still holds the trial being scored. The log opens
 * lazily on the first result if BeginTrialLogger was not called.
 */
using EFMat;
using LightJson;
using NewMuri;
using NewMuriHub;
using BGC.Log;
using BGC.Metrics;
using BGC.Utility;

namespace NewBack2 {
public class Back2TrialLogger : EFMatTrialLogger {
  private GeneralPartLog TrialLog;
  private GeneralPartLog ActionLog;
  private Back2TaskConfig taskConfigurator;
  private Back2ItemConfigurator itemConfigurator;

  public override void BeginTrialLogger() {
    string logname = "Back2Trial";
    TrialLog = LogManager.CreateGeneralLog(logname, serializedStageInfo, serializedScriptContext,
                                           null, false);
    TrialLog.LogJsonObject(
        new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
  }

  public override void AddResults(TaskPattern.ITaskTrialResult taskTrialResult,
                                  TaskPattern.ITaskTrialOutput trialOutput) {
    // Any result that is not a Back2TaskTrialResult leaves result null, and the response read
    // below then throws.
    Back2TaskTrialResult result = taskTrialResult as Back2TaskTrialResult;
    if (TrialLog == null) {
      BeginTrialLogger();
    }
    // Reaction time is computed separately from the software and hardware timestamps, passing 1
    // and 1000 respectively as the last argument.
    TrialLog.LogJsonObject(
        new JsonObject()
            .Add("Event", "Trial")
            .Add("Cue", itemConfigurator.Trial.cue)
            .Add("Category", itemConfigurator.Trial.category)
            .Add("Probe", itemConfigurator.Trial.probe)
            .Add("Task", itemConfigurator.Trial.task)
            .Add("ResponseType", itemConfigurator.Trial.responseTyp)
            .Add("SceneItemMemory", itemConfigurator.Trial.sceneItemMemory)
            .Add("FaceItemMemory", itemConfigurator.Trial.faceItemMemory)
            .Add("ResponseLevel", itemConfigurator.Trial.responseLevel)
            .Add("InputGateSwitch", itemConfigurator.Trial.inputGateSwitch)
            .Add("OutputGateSwitch", itemConfigurator.Trial.outputGateSwitch)
            .Add("ResponseSwitch", itemConfigurator.Trial.responseSwitch)
            .Add("Response", result.response)
            .Add("CorrectResponse", result.correctResponse)
            .Add("IsCorrect", result.isCorrect)
            .Add("TimedOut", result.timedOut)
            .Add("PresentationTime", result.presentationTime)
            .Add("ResponseStartTime", result.responseStartTime)
            .Add("ResponseStartTimeHW", result.responseStartTimeHW)
            .Add("ResponseStartTimeHWA", CalculateAdjustedInputTime(result.responseStartTimeHW))
            .Add("ResponseTime", result.responseTime)
            .Add("ResponseTimeHW", result.responseTimeHW)
            .Add("ResponseTimeHWA", CalculateAdjustedInputTime(result.responseTimeHW))
            .Add("ReactionTime", CalculateReactionTime(result.responseStartTime,
                                                       result.responseTime,
                                                       result.timedOut, 1))
            .Add("ReactionTimeHW", CalculateReactionTime(result.responseStartTimeHW,
                                                         result.responseTimeHW,
                                                         result.timedOut, 1000))
    );
  }

  /// <summary>
  /// Requires the log to be open, either from BeginTrialLogger or from an earlier AddResults;
  /// otherwise TrialLog is null and this throws.
  /// </summary>
  public override void EndTrialLogger() {
    TrialLog.LogJsonObject(
        new JsonObject().Add("Event", "End").Add("Time", Epoch.Time));
  }

  /// <summary>
  /// Must be called before the first AddResults, because the item configurator supplies the trial
  /// fields logged with each result.
  /// </summary>
  public void SetConfigurator(Back2ItemConfigurator itemConfig, Back2TaskConfig taskConfig) {
    taskConfigurator = taskConfig;
    itemConfigurator = itemConfig;
  }
}
}
