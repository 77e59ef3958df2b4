/*
 * Groups the trial logger, summary logger, accumulator and logging metadata for the core task.
 * Most hooks do nothing here. Only AddTrialOutputToAccumulator forwards anything, and only when an
 * accumulator is set. SetLoggingMeta returns the logger itself so calls can be chained.
 */
using UnityEngine;
using BGC.Audio;
using BGC.IO;
using BGC.LangUtil;
using BGC.Users;
using BGC.Utility;
using TaskPattern;
using TP = TaskPattern;
using JALVOTIA.Core;
using EFMat;
using LightJson;


namespace DmccSternberg
{
	public class DmccSternbergTaskLogger : ICoreTaskLogger
	{
		public TaskPattern.ITaskTrialLogger TrialLogger { get; set; }
		public TaskPattern.ITaskSummaryLogger TaskSummaryLogger { get; set; }
		public TaskPattern.ITaskAccumulator TaskAccumulator { get; set; }
		public ICoreTaskLoggingMeta LoggingMeta { get; set; }


		public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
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
			TaskAccumulator?.AddTrialOutput(trialOutput);
		}


		public virtual void FinalizeLoggers()
		{
		}
	}
}
