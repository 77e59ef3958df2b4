/*
 * Holds the trial logger, summary logger, accumulator and logging meta, but its setup,
 * trial-output, result and finalize hooks do nothing. Only AddTrialOutputToAccumulator does work:
 * it forwards to TaskAccumulator when one is set and skips the call otherwise.
 */
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; } 
        public ITaskAccumulator TaskAccumulator { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        /// <summary>
        /// Returns this so that the call can be chained.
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
        public virtual void FinalizeLoggers() { }
    }
}
