/*
 * Satisfies the core logger interface for this task. Setup, per-trial logging, result accumulation
 * and finalizing do nothing. Only AddTrialOutputToAccumulator does any work: it forwards trial
 * output to TaskAccumulator when one is set.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace MuriHub
{
  public class MuriHubTaskLogger : ICoreTaskLogger
  {
    public ITaskTrialLogger TrialLogger { get; set; }
    public ITaskSummaryLogger TaskSummaryLogger { get; set; }
    public ITaskAccumulator TaskAccumulator { get; set; }
    public ICoreTaskLoggingMeta LoggingMeta { get; set; }

    /// <summary>
    /// Returns this so the call can be chained.
    /// </summary>
    public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
    {
      LoggingMeta = loggingMeta;
      return this;
    }

    public virtual void SetupLoggers(double startTime) { }

    public virtual void LogTrialOutput(ITaskTrialOutput trialOutput) { }

    public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

    public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
    {
      TaskAccumulator?.AddTrialOutput(trialOutput);
    }

    public virtual void FinalizeLoggers()
    { }
  }
}
