/*
 * Holds the trial logger, summary logger, accumulator and logging metadata for a Back2 task.
 * AddTrialOutputToAccumulator forwards each trial output to the accumulator and does nothing while
 * none is set. SetLoggingMeta returns this so that calls can be chained.
 */
using EFMat;

namespace NewBack2 {
public class Back2TaskLogger : NewMuri.Core.ICoreTaskLogger {
  public TaskPattern.ITaskTrialLogger TrialLogger { get; set; }
  public TaskPattern.ITaskSummaryLogger TaskSummaryLogger { get; set; }
  public TaskPattern.ITaskAccumulator TaskAccumulator { get; set; }
  public NewMuri.Core.ICoreTaskLoggingMeta LoggingMeta { get; set; }

  public NewMuri.Core.ICoreTaskLogger SetLoggingMeta(NewMuri.Core.ICoreTaskLoggingMeta loggingMeta) {
    LoggingMeta = loggingMeta;
    return this;
  }

  public virtual void SetupLoggers(double startTime) { }

  public virtual void LogTrialOutput(TaskPattern.ITaskTrialOutput trialOutput) {
  }

  public virtual void AddResultsToAccumulator(TaskPattern.ITaskTrialResult taskTrialResult,
                                              TaskPattern.ITaskTrialOutput trialOutput) { }

  public virtual void AddTrialOutputToAccumulator(TaskPattern.ITaskTrialOutput trialOutput) {
    TaskAccumulator?.AddTrialOutput(trialOutput);
  }

  public virtual void FinalizeLoggers() {}
}
}
