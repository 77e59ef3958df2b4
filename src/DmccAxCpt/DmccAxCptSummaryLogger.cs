/*
 * Writes one JSON summary record to the battery log when the task ends. The record holds the run
 * parameters, the trial counts from the accumulator and the start and end times.
 */
using UnityEngine;
using BGC.Utility;
using LightJson;
using TaskPattern;
using EFMat;

namespace DmccAxCpt
{
    public class DmccAxCptSummaryLogger : EFMat.EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {       
            // A missing or mismatched accumulator output is replaced by an empty one, so all
            // counts are logged as zero.
            DmccAxCptAccumulatorOutput accumOutput = accumulatorOutput as DmccAxCptAccumulatorOutput ?? new DmccAxCptAccumulatorOutput();
            BatteryLog log = LogManager.GetBatteryLog();

            JsonObject logJson = new JsonObject();

            //Overall parameters
            logJson.Add("Parameters", serializedScriptContext);

            //Summary values
            logJson.Add("TotalTrials", accumOutput.totalTrials);
            logJson.Add("NumCorrect", accumOutput.totalCorrect);
            logJson.Add("NumIncorrect", accumOutput.totalIncorrect);
            logJson.Add("NoResponse", accumOutput.totalNoResponse);

            logJson.Add("StartTime", startTime);
            // The end time is read at the moment Finalize runs.
            logJson.Add("EndTime", Epoch.Time);

            log.LogJsonObject(logName, startTime, logJson);
        }
    }
}
