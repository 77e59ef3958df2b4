/*
 * Holds the trial logger, summary logger, accumulator and logging metadata as settable properties.
 * Of its methods, only AddTrialOutputToAccumulator acts, forwarding to the accumulator when one is
 * set. The rest are empty virtual hooks for subclasses.
 */
using TaskPattern;
using BGC.Utility.Csv;
using NewMuri;
using NewMuri.Core;

namespace NewDmccSternberg
{
//
// This declares and creates the loggers.
// Implements the NewMuri ICoreTaskLogger interface.
//
public class DmccSternbergTaskLogger : ICoreTaskLogger
{
	public ITaskTrialLogger TrialLogger { get; set; }
	public ITaskSummaryLogger TaskSummaryLogger { get; set; }
	public ITaskAccumulator TaskAccumulator { get; set; }
	public ICoreTaskLoggingMeta LoggingMeta { get; set; }

	/// <summary>
	/// Returns itself so the call can be chained after construction.
	/// </summary>
	public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta) {
		LoggingMeta = loggingMeta;
		return this;
	}

	public virtual void SetupLoggers(double startTime) {
	}

	public virtual void LogTrialOutput(ITaskTrialOutput trialOutput) {
	}

	/// <summary>
	/// Empty here, so results passed in reach no accumulator unless a subclass overrides this.
	/// </summary>
	public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
	}

	public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput) {
		// A null accumulator makes this a no-op instead of a throw.
		TaskAccumulator?.AddTrialOutput(trialOutput);
	}

	public virtual void FinalizeLoggers() {
	}
}

} // end namespace
