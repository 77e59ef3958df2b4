/*
 * Writes one JSON row per trial, between Start and End events, to a part log named after logName:
 * the trial's item, whose fields the task's part of this class beside its item configurator
 * writes, and its outcome. The build compiles this file into the flanker task and the new Simon
 * task too.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace LanneVo
{
    public partial class LanneVoTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private LanneVoItemConfigurator _itemConfigurator;

        partial void AddItem(JsonObject row);

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
        }

        /// <summary>
        /// The row's item is the configurator's current trial, so results are added before it
        /// moves on.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                BeginTrialLogger();
            }
            LanneVoTaskTrialResult result = taskTrialResult as LanneVoTaskTrialResult;
            JsonObject row = new JsonObject().Add("Event", "Trial");
            AddItem(row);
            _trialLog.LogJsonObject(row
                .Add("Response", result.response)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("PresentationTime", result.presentationTime)
                .Add("ResponseStartTime", result.responseStartTime)
                .Add("ResponseTime", result.responseTime)
                .Add("ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut)));
        }

        public override void EndTrialLogger()
        {
            _trialLog?.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", Epoch.Time));
        }

        /// <summary>
        /// Only the item configurator is kept; the rows need nothing of the task config.
        /// </summary>
        public void SetConfigurator(LanneVoItemConfigurator itemConfigurator, LanneVoTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfigurator;
        }
    }
}
