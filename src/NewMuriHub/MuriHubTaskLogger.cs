/*
 * Holds the logging collaborators and meta for a task. Setup, per-trial logging, result
 * accumulation and finalizing do nothing here. AddTrialOutputToAccumulator is the only method that
 * does anything: it forwards the output to TaskAccumulator when one is set.
 */
using TaskPattern;
using NewMuri.Core;
using UnityEngine;

using NewMuri;

namespace NewMuriHub
{
// Summary:
// Concrete example of CoreTaskLogger
public class MuriHubTaskLogger: ICoreTaskLogger {
    public ITaskTrialLogger TrialLogger { get; set; }
    public ITaskSummaryLogger TaskSummaryLogger { get; set; }
    public ITaskAccumulator TaskAccumulator { get; set; }
    

    public ICoreTaskLoggingMeta LoggingMeta { get; set; }

    /// <summary>
    /// Returns this logger so the call can be chained.
    /// </summary>
    public ICoreTaskLogger SetLoggingMeta( ICoreTaskLoggingMeta loggingMeta ) {
        LoggingMeta = loggingMeta;
        return this;
    }

    /// <summary>
    /// Virtual, so a subclass can add real logging without changing callers.
    /// </summary>
    public virtual void SetupLoggers( double startTime ) {

    }

    public virtual void LogTrialOutput( ITaskTrialOutput trialOutput ) {

    }

    public virtual void AddResultsToAccumulator( ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput ) {

    }

    public virtual void AddTrialOutputToAccumulator( ITaskTrialOutput trialOutput ) {
        TaskAccumulator?.AddTrialOutput( trialOutput );
    }

    public virtual void FinalizeLoggers() {

    }

}
}
