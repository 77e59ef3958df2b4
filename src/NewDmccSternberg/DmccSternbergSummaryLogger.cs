/*
 * Writes one JSON summary to the battery log from the accumulator counters. If the output is null
 * or of another type, a fresh object is used, so every count logs as zero. EndTime is read when
 * Finalize runs.
 */
using UnityEngine;
using TaskPattern;
using BGC.Utility;
using LightJson;
using EFMat;

namespace NewDmccSternberg
{
public class DmccSternbergSummaryLogger : EFMatSummaryLogger
{
	public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
	{
		DmccSternbergAccumulatorOutput output = accumulatorOutput as DmccSternbergAccumulatorOutput ?? new DmccSternbergAccumulatorOutput();

		BatteryLog batteryLog = LogManager.GetBatteryLog();

		batteryLog.LogJsonObject(logName, startTime, new JsonObject()
		{
			{ "Parameters", serializedScriptContext },
			{ "TotalTrials", output.totalTrials },
			{ "NumCorrect", output.totalCorrect },
			{ "NumIncorrect", output.totalIncorrect },
			{ "NoResponse", output.totalNoResponse },
			{ "StartTime", startTime },
			{ "EndTime", Epoch.Time },
		});
	}
}

}  // end namespace
