/*
 * Writes one JSON row per trial, between Start and End events, to a part log named after logName.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private DalbeViaItemConfigurator _itemConfigurator;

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
            DalbeViaTaskTrialResult result = taskTrialResult as DalbeViaTaskTrialResult;
            DalbeViaDatasetItem trial = _itemConfigurator.TrialConfig;
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Trial")
                .Add("TrialN", trial.trialN)
                .Add("Stimulus", trial.stim)
                .Add("Response1", trial.resp1)
                .Add("Response2", trial.resp2)
                .Add("TrialType", trial.type)
                .Add("TrialSwitch", trial.trialSwitch)
                .Add("CorrectResponse", trial.correct)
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
        public void SetConfigurator(DalbeViaItemConfigurator itemConfigurator, DalbeViaTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfigurator;
        }
    }
}
