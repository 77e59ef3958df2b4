/*
 * Writes a task's summary to the battery log, under the task's log name: the stage's parameters,
 * the accumulator's counts and the task's start and end (Epoch times). The build compiles this
 * file into the flanker task, the new Simon task, the listening task and the match-to-sample task
 * too.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace LanneVo
{
    public class LanneVoSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            LanneVoAccumulatorOutput output = accumulatorOutput as LanneVoAccumulatorOutput ?? new LanneVoAccumulatorOutput();
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject()
                .Add("Parameters", serializedScriptContext)
                .Add("TotalTrials", output.totalTrials)
                .Add("NumCorrect", output.totalCorrect)
                .Add("NumIncorrect", output.totalIncorrect)
                .Add("NoResponse", output.totalNoResponse)
                .Add("StartTime", startTime)
                .Add("EndTime", Epoch.Time));
        }
    }
}
