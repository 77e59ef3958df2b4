/*
 * The task logger a builder gives the task. Before the first trial it names the trial and summary
 * logs after the task, stamps them with the task's start (an Epoch time) and hands them the
 * stage's logging meta; the task logs each trial and the summary itself. The build compiles this
 * file into the flanker task and the new Simon task too.
 */
using BGC.Utility;
using EFMat;
using JALVOTIA.Core;
using TaskPattern;

namespace LanneVo
{
    public class LanneVoTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public ITaskAccumulator TaskAccumulator { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
        {
            LoggingMeta = loggingMeta;
            return this;
        }

        public virtual void SetupLoggers(double startTime)
        {
            EFMatTrialLogger trialLogger = (EFMatTrialLogger)TrialLogger;
            EFMatSummaryLogger summaryLogger = (EFMatSummaryLogger)TaskSummaryLogger;
            trialLogger.logName = summaryLogger.logName = "LanneVo";
            trialLogger.startTime = summaryLogger.startTime = Epoch.Time;
            if (LoggingMeta is PartLoggingMeta meta)
            {
                trialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
                trialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
                summaryLogger.serializedScriptContext = meta.serializedScriptingContext;
            }
        }

        public virtual void LogTrialOutput(ITaskTrialOutput trialOutput) { }

        public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

        public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers() { }
    }
}
