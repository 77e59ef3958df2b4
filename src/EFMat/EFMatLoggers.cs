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
  }

  public class EFMatSummaryLogger : GeneralTaskSummaryLogger
  {
    public string logName;
    public double startTime;
    public JsonObject serializedScriptContext;
  }
}
