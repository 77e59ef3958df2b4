/*
 * The task's logs. The trial logger writes one JSON row per trial, between Start and End events,
 * to a part log named after the task: the item (its number, choices and correct response, and
 * what the task's part of this class beside its stimulus view adds), the response and its times,
 * and the difficulty level the trial ran at when the stage's difficulty algorithm is on. The
 * accumulator and the summary logger are the squared Simon task's (src/LanneVo), renamed. The
 * build compiles this file into the match-to-sample task too, renamed.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace Chegss
{
    public partial class ChegssTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private ChegssItemConfigurator _itemConfigurator;
        private ChegssTaskConfig _taskConfig;

        partial void AddStimulus(JsonObject row, ChegssItemConfig itemConfig);

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
        }

        /// <summary>
        /// The row's item is the configurator's current one, so results are added before it moves
        /// on.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                BeginTrialLogger();
            }
            ChegssTaskTrialResult result = (ChegssTaskTrialResult)taskTrialResult;
            ChegssDatasetItem trial = _itemConfigurator.Trial;
            JsonObject row = new JsonObject().Add("Event", "Trial").Add("TrialN", trial.trialN);
            AddStimulus(row, _itemConfigurator.Stim);
            row.Add("Choices", string.Join(",", trial.choices))
                .Add("CorrectResponse", result.correctResponse)
                .Add("Response", result.response)
                .Add("IsCorrect", result.isCorrect)
                .Add("TimedOut", result.timedOut)
                .Add("PresentationTime", result.presentationTime)
                .Add("ResponseStartTime", result.responseStartTime)
                .Add("ResponseTime", result.responseTime)
                .Add("ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut));
            if (_taskConfig.useDifficultyAlgorithm)
            {
                row.Add("Difficulty", _taskConfig.difficultyAlgorithm.Difficulty);
            }
            _trialLog.LogJsonObject(row);
        }

        public override void EndTrialLogger()
        {
            _trialLog?.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", Epoch.Time));
        }

        public void SetConfigurator(ChegssItemConfigurator itemConfigurator, ChegssTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfigurator;
            _taskConfig = taskConfig;
        }
    }

    /// <summary>
    /// The task's part of the accumulator, which counts the trials' outcomes: the task hands over
    /// its item configurator before each result, which the counts need nothing of.
    /// </summary>
    public partial class ChegssAccumulator
    {
        public void SetConfigurator(ChegssItemConfigurator itemConfigurator) { }
    }
}
