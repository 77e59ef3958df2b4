/*
 * Writes one summary JSON record at the end of the task from the accumulator's counts. If the
 * output is missing or of another type, a fresh output is used, so every total logs as 0. Hits map
 * to totalCorrect and misses to totalIncorrect.
 */
using UnityEngine;
using System;
using LightJson;
using BGC.Core;
using BGC.Utility;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            
            EFMatPasatAccumulatorOutput output =  accumulatorOutput as EFMatPasatAccumulatorOutput ?? new EFMatPasatAccumulatorOutput();

            BatteryLog batteryLog = LogManager.GetBatteryLog();
            batteryLog.LogJsonObject(logName, startTime, new JsonObject
            {
                {"Parameters", serializedScriptContext},
                {"FrontEndName", "Just Keep Summing"},
                {"CueType", "Single"},
                {"ResponseType", "MultipleChoice"},
                {"TotalTrials", output.totalTrials},
                {"TotalHits", output.totalCorrect},
                {"TotalMisses", output.totalIncorrect},
                {"TotalNoResponse", output.totalNoResponse},               
                {"EndTime", Epoch.Time},
            });
        }
    }
}
