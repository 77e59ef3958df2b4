/*
 * Writes one summary JSON record to the battery log when the task ends. The record holds the
 * script parameters, the trial counts from the accumulator, and the start and end times.
 */
using UnityEngine;
using BGC.Audio;
using LightJson;
using BGC.Users;
using BGC.Utility;
using EFMat;
using TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergSummaryLogger : EFMatSummaryLogger
	{
		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
		{
			// If the accumulator output is missing or of another type, a fresh one is used, so
			// every count logs as zero.
			DmccSternbergAccumulatorOutput _output = accumulatorOutput as DmccSternbergAccumulatorOutput ?? new DmccSternbergAccumulatorOutput();

			BatteryLog batteryLog = LogManager.GetBatteryLog();

			batteryLog.LogJsonObject(logName, startTime, new JsonObject()
				.Add("Parameters", serializedScriptContext)
				.Add("TotalTrials", _output.totalTrials)
				.Add("NumCorrect", _output.totalCorrect)
				.Add("NumIncorrect", _output.totalIncorrect)
				.Add("NoResponse", _output.totalNoResponse)
				.Add("StartTime", startTime)
				.Add("EndTime", Epoch.Time)
			);
		}
	}
}
