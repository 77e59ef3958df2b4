/*
 * Writes one summary record per run to the battery log, with the script parameters, the trial
 * totals from Back2AccumulatorOutput, the start time, and the current time as the end time.
 */
using BGC.Log;
using EFMat;
using LightJson;
using NewMuri;
using BGC.Utility;

namespace NewBack2 {
public class Back2SummaryLogger : EFMatSummaryLogger {
  public override void Finalize(TaskPattern.ITaskAccumulatorOutput accumulatorOutput) {
    // A null or non-Back2 output falls back to a fresh one, so the totals log as zeros instead of
    // failing.
    Back2AccumulatorOutput output = accumulatorOutput as Back2AccumulatorOutput ?? new Back2AccumulatorOutput();
    BatteryLog batteryLog = LogManager.GetBatteryLog();
    batteryLog.LogJsonObject(logName, startTime,
                             new JsonObject()
                                 .Add("Parameters", serializedScriptContext)
                                 .Add("TotalTrials", output.totalTrials)
                                 .Add("NumCorrect", output.totalCorrect)
                                 .Add("NumIncorrect", output.totalIncorrect)
                                 .Add("NoResponse", output.totalNoResponse)
                                 .Add("StartTime", startTime)
                                 .Add("EndTime", Epoch.Time));
  }
}
}
