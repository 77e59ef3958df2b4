/*
 * Writes a per-trial event log for the task: a Start record, one Trial record per result and an
 * End record. Condition, cue, probe and correct answer come from the item configurator's current
 * trial, while the response, correctness and timestamps come from the trial result. So
 * SetItemAndTaskConfigurator must be called before results arrive, and the configurator must not
 * yet have moved on to the next trial. Hardware timestamps are logged raw and are also passed
 * through the inherited adjustment and reaction-time helpers.
 */
using BGC.Audio;
using BGC.Extending;
using BGC.Formatting;
using BGC.Logging;
using BGC.Mathematics;
using BGC.Unity.Helpers;
using BGC.Utility;
using EFMat;
using LightJson;
using NewMuri;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTrialLogger : EFMatTrialLogger
    {
        GeneralPartLog TrialLog;
        DmccCuedTaskSwitchingItemConfigurator itemConfigurator;
        DmccCuedTaskSwitchingTaskConfig taskConfigurator;

        public override void BeginTrialLogger()
        {
            string logName = "NewDmccCuedTaskSwitching";
            TrialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            TrialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
        }
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The log is opened on demand, so a result that arrives before BeginTrialLogger still
            // has a log to go to.
            if (TrialLog == null) BeginTrialLogger();

            var result = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

            TrialLog.LogJsonObject(new JsonObject().Add("Event", "Trial")
            .Add("Condition", itemConfigurator.Trial.condition)
            .Add("TrialType", itemConfigurator.Trial.trialType)
            .Add("Cue", itemConfigurator.Trial.cue)
            .Add("Probe", itemConfigurator.Trial.probe)
            .Add("ProbeColor", itemConfigurator.Trial.probeColor)
            .Add("CorrectResponse", itemConfigurator.Trial.correct)
            .Add("Response", result.response)
            .Add("IsCorrect", result.isCorrect)
            .Add("SwitchTrial", itemConfigurator.Trial.trialSwitch)
            .Add("PresentationTime", result.presentationTime)
            .Add("ResponseStartTime", result.responseStartTime)
            .Add("ResponseStartTimeHW", result.responseStartTimeHW)
            .Add("ResponseStartTimeHWA", CalculateAdjustedInputTime(result.responseStartTimeHW))
            .Add("ResponseTime", result.responseTime)
            .Add("ResponseTimeHW", result.responseTimeHW)
            .Add("ResponseTimeHWA", CalculateAdjustedInputTime(result.responseTimeHW))
            .Add("ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut, 1))
            .Add("ReactionTimeHW", CalculateReactionTime(result.responseStartTimeHW, result.responseTimeHW, result.timedOut, 1000))
            .Add("TimedOut", result.timedOut)
            );

        }
        /// <summary>
        /// Needs TrialLog to exist already, which BeginTrialLogger or an earlier AddResults call
        /// provides.
        /// </summary>
        public override void EndTrialLogger()
        {
            TrialLog.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", Epoch.Time)
            );
        }

        /// <summary>
        /// Stores both configurators; AddResults reads the item configurator's Trial for every
        /// record it writes.
        /// </summary>
        public void SetItemAndTaskConfigurator( DmccCuedTaskSwitchingItemConfigurator itemConfig, DmccCuedTaskSwitchingTaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }

        /// <summary>
        /// Returns the numerator alone for a whole number and "numerator/denominator" otherwise;
        /// for example, false, "3", "4" gives "3/4".
        /// </summary>
        string CardString(bool isWholeNumber, string numerator, string denominator)
        {
            if (isWholeNumber)
                return numerator;
            else
                return numerator + "/" + denominator;
        }

    }
}
