/*
 * Writes one summary JSON record to the battery log when the task finishes. The record holds the
 * run parameters, the four outcome counts, the start time and the current time as the end time.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // A missing or differently typed output falls back to a fresh one, so the summary is
            // still written, with every count at zero.
            var accOutput = accumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput ?? new DmccCuedTaskSwitchingAccumulatorOutput();
            var batteryLog = LogManager.GetBatteryLog();

            batteryLog.LogJsonObject(logName, startTime, new JsonObject()
            .Add("Parameters", serializedScriptContext)
            .Add("TotalTrials", accOutput.totalTrials)
            .Add("NumCorrect", accOutput.totalCorrect)
            .Add("NumIncorrect", accOutput.totalIncorrect)
            .Add("NoResponse", accOutput.totalNoResponse)
            .Add("StartTime", startTime)
            .Add("EndTime", Epoch.Time)
            );

        }
    }
}
