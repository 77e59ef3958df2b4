/*
 * The cued task switching task's logging: its trial logger and summary logger, under its log
 * name, and its accumulator get each trial's result. The item configurator is the shared state:
 * the trial logger reads its current trial.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace DmccCuedTaskSwitching
{
	public partial class DmccCuedTaskSwitchingTask
	{
		private DmccCuedTaskSwitchingItemConfigurator _itemConfigurator => ItemConfigurator as DmccCuedTaskSwitchingItemConfigurator;
		private DmccCuedTaskSwitchingTaskConfig _taskConfig => Config as DmccCuedTaskSwitchingTaskConfig;

		/// <summary>
		/// The trial log opens with the task; stage and scripting info are added only when the
		/// config carries PartLoggingMeta.
		/// </summary>
		protected override void SetupLoggers()
		{
			TrialLogger.startTime = OldEFMatPresentationTime;
			TaskSummaryLogger.startTime = OldEFMatPresentationTime;
			TaskSummaryLogger.logName = LogName;

			if (_taskConfig.LoggingMeta is PartLoggingMeta meta)
			{
				TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
				TrialLogger.serializedScriptContext = meta.serializedScriptingContext;
				TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
			}
			TrialLogger.BeginTrialLogger();
		}

		protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
		{
			(TrialLogger as DmccCuedTaskSwitchingTrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
			TrialLogger.AddResults(TrialResult, trialOutput);
		}

		protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			(TaskAccumulator as DmccCuedTaskSwitchingAccumulator).SetTaskConfig(_taskConfig);
			TaskAccumulator.AddResults(taskTrialResult, trialOutput);
		}

		protected override void FinalizeLoggers()
		{
			TrialLogger.EndTrialLogger();
			TaskSummaryLogger.Finalize(TaskAccumulator.Output());
		}
	}
}
