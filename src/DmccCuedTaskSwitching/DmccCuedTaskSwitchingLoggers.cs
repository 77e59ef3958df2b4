/*
 * Logging and scoring for the cued task-switching task. The accumulator puts each trial into
 * exactly one of three counts: correct, incorrect or no response. The summary logger writes those
 * counts to the battery log when it is finalized. The task logger bundles a trial logger, a
 * summary logger and an accumulator, and here it only forwards trial output to the accumulator.
 * The trial logger writes a Start entry, one entry per trial, and an End entry. It needs
 * SetItemAndTaskConfigurator before AddResults, because each entry reads the configurator's
 * current trial.
 */
using BGC.Core;
using BGC.Utility;
using BGC.IO;

using JALVOTIA;
using JALVOTIA.Core;
using EFMat;

using TaskPattern;

using LightJson;
using LanguageExt;
using UnityEngine;

namespace DmccCuedTaskSwitching {
	public class DmccCuedTaskSwitchingAccumulator: EFMatAccumulator
	{	
		DmccCuedTaskSwitchingTaskConfig _taskConfig;
		/// <summary>
		/// Null whenever AccumulatorOutput is unset or of another type.
		/// </summary>
		private DmccCuedTaskSwitchingAccumulatorOutput _output { get { return AccumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput; } } 
		private double totalAbsoluteError = 0;
		private double totalAverageDifference = 0;


		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The output object is created on the first result, so the counters start at zero.
			if (AccumulatorOutput == null) AccumulatorOutput = CreateOutputObject();
			DoAddResults(taskTrialResult, trialOutput);
		}
		
		protected override void DoAddResults (ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The result must be a DmccCuedTaskSwitchingTaskTrialResult; any other type makes the
			// cast null, and the next field read throws.
			DmccCuedTaskSwitchingTaskTrialResult dmccCuedTaskSwitchingTaskTrialResult = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

			var o = _output;
			o.totalTrials += 1;	
			// Timeout takes priority: a timed-out trial adds only to totalNoResponse, even if
			// isCorrect is true. For a correct, a wrong and a timed-out trial the counts become 1,
			// 1 and 1, with totalTrials 3.
			o.totalCorrect = dmccCuedTaskSwitchingTaskTrialResult.timedOut ? o.totalCorrect : 
							 dmccCuedTaskSwitchingTaskTrialResult.isCorrect ? o.totalCorrect + 1 : o.totalCorrect;
			o.totalIncorrect = dmccCuedTaskSwitchingTaskTrialResult.timedOut ? o.totalIncorrect : 
			                   !dmccCuedTaskSwitchingTaskTrialResult.isCorrect ? o.totalIncorrect + 1 : o.totalIncorrect;
			o.totalNoResponse = dmccCuedTaskSwitchingTaskTrialResult.timedOut ? o.totalNoResponse + 1 : o.totalNoResponse;
		}

		protected override EFMatAccumulatorOutput CreateOutputObject()
		{
			return new DmccCuedTaskSwitchingAccumulatorOutput();
		}

		public override ITaskAccumulatorOutput Output()
		{
			return _output;
		}
		
		public void SetTaskConfig( DmccCuedTaskSwitchingTaskConfig taskConfig )
		{
			_taskConfig = taskConfig;
		}
	}


	public class DmccCuedTaskSwitchingAccumulatorOutput: EFMatAccumulatorOutput
	{
		public int totalCorrect;
		public int totalIncorrect;
		public int totalNoResponse;
		public int totalTrials;
		public double minValueLog;
		public double maxValueLog;
		public double valueRange;
		public double averageAbsoluteError;
		public double averageDifference;
	}
	

	//Summary logger
	public class DmccCuedTaskSwitchingSummaryLogger: EFMatSummaryLogger
	{
		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
		{
			// A null or wrong-typed output is replaced by an empty one, so the summary logs zeros
			// instead of throwing.
			var output = accumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput ?? new DmccCuedTaskSwitchingAccumulatorOutput();
			var generalTrialLog = LogManager.GetBatteryLog();
			// EndTime is taken when Finalize runs, and StartTime is the base logger's startTime.
			generalTrialLog.LogJsonObject(logName, startTime, new JsonObject
			{
				{"Parameters"  , serializedScriptContext },
				{"TotalTrials" , output.totalTrials},  
				{"NumCorrect"  , output.totalCorrect},
				{"NumIncorrect" , output.totalIncorrect},
				{"NoResponse"   , output.totalNoResponse},
				{"StartTime"   , startTime},
				{"EndTime"     , Epoch.Time}
			});

		}

	}
	//Holistic task logger
	public class DmccCuedTaskSwitchingTaskLogger: ICoreTaskLogger
	{
		public ITaskTrialLogger TrialLogger { get; set; }
		public ITaskSummaryLogger TaskSummaryLogger  { get; set; }
		public ITaskAccumulator TaskAccumulator { get; set; }
		//Need a place to put nullable log meta so we don't need to log it based on null-conditonals per trial.
		public ICoreTaskLoggingMeta LoggingMeta { get; set; }
		/// <summary>
		/// Returns this so the call can be chained.
		/// </summary>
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
			// With no accumulator assigned, the trial output is dropped without error.
			if (TaskAccumulator != null) TaskAccumulator.AddTrialOutput( trialOutput );
		}

		public virtual void FinalizeLoggers()
		{
		}
		
	}

	public class DmccCuedTaskSwitchingTrialLogger: EFMatTrialLogger
	{	

		/// <summary>
		/// Created by BeginTrialLogger, or on the first AddResults if Begin has not run.
		/// </summary>
		GeneralPartLog TrialLog;

		DmccCuedTaskSwitchingItemConfigurator itemConfigurator;
		DmccCuedTaskSwitchingTaskConfig taskConfigurator;

		public override void BeginTrialLogger()
		{
			var taskName      = "DmccCuedTaskSwitching";
			TrialLog  = LogManager.CreateGeneralLog(taskName, serializedStageInfo, serializedScriptContext);

			TrialLog.LogJsonObject( new JsonObject
			{
				{"Event", "Start"},
				{"Time", Epoch.Time}
			});
		}

		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// Starting here guarantees that the Start entry comes before the first trial entry.
			if (TrialLog == null) BeginTrialLogger();

			var dmccCuedTaskSwitchingResult = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;
			
			// Times come from the trial result, not from the clock at logging time.
			var nowTime = dmccCuedTaskSwitchingResult.responseTime;

			TrialLog.LogJsonObject(new JsonObject
			{   
				{"Event", "Trial"},
				{"Condition", itemConfigurator.Trial.condition },
				{"TrialType", itemConfigurator.Trial.trialType },
				{"Cue", itemConfigurator.Trial.cue },
				{"Probe", itemConfigurator.Trial.probe },
				{"ProbeColor", itemConfigurator.Trial.probeColor },
				{"CorrectResponse", itemConfigurator.Trial.correct },
				{"Response", dmccCuedTaskSwitchingResult.response },
				
				{"IsCorrect", dmccCuedTaskSwitchingResult.isCorrect },
				{"SwitchTrial", itemConfigurator.Trial.trialSwitch },
				{"PresentationTime", dmccCuedTaskSwitchingResult.presentationTime },
				{"ResponseStartTime", dmccCuedTaskSwitchingResult.responseStartTime },
				{"ResponseTime", nowTime },
				{"ReactionTime", dmccCuedTaskSwitchingResult.timedOut ? -1 : (nowTime - dmccCuedTaskSwitchingResult.responseStartTime) },
				{"TimedOut", dmccCuedTaskSwitchingResult.timedOut }
			});
		}

		public override void EndTrialLogger()
		{
			// Assumes TrialLog exists, so this must follow BeginTrialLogger or an AddResults call.
			TrialLog.LogJsonObject(new JsonObject
			{
				{"Event", "End"},
				{"Time", Epoch.Time}
			});
		}

		public void SetItemAndTaskConfigurator( DmccCuedTaskSwitchingItemConfigurator itemConfig, DmccCuedTaskSwitchingTaskConfig taskConfig )
		{
			taskConfigurator = taskConfig;
			itemConfigurator = itemConfig;
		}

		private string CardString(bool isWholeNumber, string numerator, string denominator)
		{
			// A whole number shows only the numerator; otherwise "3" and "4" give "3/4".
			if (isWholeNumber)
			{
				return numerator;
			}
			return numerator + "/" + denominator;
		}
	}


}
