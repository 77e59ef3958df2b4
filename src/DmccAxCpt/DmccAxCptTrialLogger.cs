/*
 * Turns each trial's result into one JSON row in a general part log, with Start and End event rows
 * around them that carry Epoch times. The log is opened by BeginTrialLogger or, if that was not
 * called, by the first AddResults. EndTrialLogger writes its closing row only if a log exists.
 * Each row joins the current trial's stimulus fields, read from the item configurator, with the
 * result's responses and times, plus two reaction times from CalculateReactionTime.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Writes one JSON row per trial, between Start and End events, to a part log named after
    /// logName ("DmccAxCpt", set by the task).
    /// </summary>
    public class DmccAxCptTrialLogger : EFMatTrialLogger
    {
        /// <summary>
        /// Null until the first BeginTrialLogger call; AddResults and EndTrialLogger test it before
        /// use.
        /// </summary>
        private GeneralPartLog _trialLog;
        /// <summary>
        /// Set only through SetItemAndTaskConfigurator; AddResults reads it without a null check.
        /// </summary>
        private DmccAxCptItemConfigurator _itemConfigurator;

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
        }

        /// <summary>
        /// The trial's fields come from the item configurator's current trial, so results are
        /// added before it moves on, and after SetItemAndTaskConfigurator.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                // Opens the log lazily, so a first trial logged without BeginTrialLogger still
                // gets a Start row before it.
                BeginTrialLogger();
            }
            DmccAxCptTaskTrialResult result = taskTrialResult as DmccAxCptTaskTrialResult;
            // The trial's design fields come from here rather than from the result, which carries
            // only responses and times.
            DmccAxCptDatasetItem trial = _itemConfigurator.Trial;
            // The first reaction time treats a firstResponse of 0 as no answer, as the probe's
            // uses timedOut; each is counted from its own window start, responseStartTime or
            // probeResponseStartTime.
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Trial")
                .Add("Condition", trial.condition)
                .Add("TrialType", trial.trialType)
                .Add("Cue", trial.cue)
                .Add("Probe", trial.probe)
                .Add("BorderColor", trial.borderColorString)
                .Add("CueCorrectResponse", trial.cueCorrectResponse)
                .Add("CorrectResponse", trial.correct)
                .Add("FirstResponse", result.firstResponse)
                .Add("SecondResponse", result.secondResponse)
                .Add("Response", result.response)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("PresentationTime", result.presentationTime)
                .Add("PresentCueTime", result.presentCueTime)
                .Add("PresentBorderTime", result.presentBorderTime)
                .Add("PresentProbeTime", result.presentProbeTime)
                .Add("ResponseStartTime", result.responseStartTime)
                .Add("FirstResponseTime", result.firstResponseTime)
                .Add("ProbeResponseStartTime", result.probeResponseStartTime)
                .Add("ResponseTime", result.responseTime)
                .Add("FirstReactionTime", CalculateReactionTime(result.responseStartTime, result.firstResponseTime, result.firstResponse == 0))
                .Add("ReactionTime", CalculateReactionTime(result.probeResponseStartTime, result.responseTime, result.timedOut))
                .Add("PresentedMindWandering", result.presentedMindWandering)
                .Add("MindWanderingResponse", result.mindWanderingResponse)
                .Add("MindWanderingResponseTime", result.mindWanderingResponseTime));
        }

        public override void EndTrialLogger()
        {
            // The null check means a logger that never began writes nothing here.
            _trialLog?.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", Epoch.Time));
        }

        /// <summary>
        /// Only the item configurator is kept; the rows need nothing of the task config.
        /// </summary>
        public void SetItemAndTaskConfigurator(DmccAxCptItemConfigurator itemConfig, DmccAxCptTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfig;
        }
    }
}
