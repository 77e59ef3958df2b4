/*
 * The bases of the EFMat family's loggers. The task sets each logger's log name, start time and
 * logging metadata before its first trial. A trial logger opens its part log in BeginTrialLogger
 * (or on its first result), writes a row for each trial and closes with EndTrialLogger; a summary
 * logger writes the accumulator's totals to the battery log in Finalize.
 */
using LightJson;
using TaskPattern;

namespace EFMat
{
  public class EFMatTrialLogger : GeneralTaskTrialLogger
  {
    public string logName;
    public double startTime;
    public JsonObject serializedStageInfo;
    public JsonObject serializedScriptContext;
    public bool includeFeedbackTimeInReactionTime;

    public virtual void BeginTrialLogger() { }

    public virtual void EndTrialLogger() { }

    /// <summary>
    /// Names a task's trial and summary logs, stamps their start and, where the task config has
    /// logging metadata, hands it to them.
    /// </summary>
    public static void SetUp(ITaskTrialLogger trialLogger, ITaskSummaryLogger summaryLogger, string logName, double startTime, EFMatLoggingMeta loggingMeta)
    {
      EFMatTrialLogger trial = (EFMatTrialLogger)trialLogger;
      EFMatSummaryLogger summary = (EFMatSummaryLogger)summaryLogger;
      trial.logName = summary.logName = logName;
      trial.startTime = summary.startTime = startTime;
      if (loggingMeta == null)
      {
        return;
      }
      trial.serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
      trial.includeFeedbackTimeInReactionTime = loggingMeta.includeFeedbackTimeInReactionTime;
      summary.serializedScriptContext = loggingMeta.serializedScriptingContext;
    }
  }

  public class EFMatSummaryLogger : GeneralTaskSummaryLogger
  {
    public string logName;
    public double startTime;
    public JsonObject serializedScriptContext;
  }
}
