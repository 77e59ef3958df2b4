/*
 * Logger for the AX-CPT tasks that holds the trial logger, summary logger, accumulator and logging
 * meta. SetupLoggers, LogTrialOutput, AddResultsToAccumulator and FinalizeLoggers do nothing here
 * and are virtual, so subclasses can supply the behavior.
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using EFMat;

namespace DmccAxCpt
{
    public class DmccAxCptTaskLogger : JALVOTIA.Core.ICoreTaskLogger
    {
        public TaskPattern.ITaskTrialLogger TrialLogger { get; set; }
        
        public TaskPattern.ITaskSummaryLogger TaskSummaryLogger { get; set; }
        
        public TaskPattern.ITaskAccumulator TaskAccumulator { get; set; }

        public JALVOTIA.Core.ICoreTaskLoggingMeta LoggingMeta { get; set; } 

        /// <summary>
        /// Returns this instance so the call can be chained.
        /// </summary>
        public JALVOTIA.Core.ICoreTaskLogger SetLoggingMeta(JALVOTIA.Core.ICoreTaskLoggingMeta loggingMeta)
        {
            LoggingMeta = loggingMeta;
            
            return this;
        }

        public virtual void SetupLoggers(double startTime)
        {

        }

        public virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            
        }

        public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            
        }

        public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            // Does nothing when no accumulator is set.
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers()
        {

        }
    }
}
