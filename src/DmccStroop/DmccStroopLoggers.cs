/*
 * The Stroop's loggers. The task sets their log name, start time and logging meta, and feeds them
 * itself, so the task logger's hooks are left empty. The trial logger writes one row a trial to
 * the task's part log; the accumulator counts the outcomes, which the summary logger writes to
 * the battery log when the task ends.
 */
using BGC.Utility;
using EFMat;
using JALVOTIA.Core;
using LightJson;
using TaskPattern;

namespace DmccStroop
{
    public class DmccStroopTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public ITaskAccumulator TaskAccumulator { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
        {
            LoggingMeta = loggingMeta;
            return this;
        }

        public virtual void SetupLoggers(double startTime) { }

        public virtual void LogTrialOutput(ITaskTrialOutput trialOutput) { }

        public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

        public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers() { }
    }

    /// <summary>
    /// Writes one JSON row per trial, between Start and End events. The trial's fields come from
    /// the item configurator's current trial, so results are added before it moves on.
    /// </summary>
    public class DmccStroopTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private DmccStroopItemConfigurator _itemConfigurator;

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                BeginTrialLogger();
            }
            DmccStroopTaskTrialResult result = taskTrialResult as DmccStroopTaskTrialResult;
            DmccStroopDatasetItem trial = _itemConfigurator.Trial;
            _trialLog.LogJsonObject(new JsonObject().Add("Event", "Trial")
                .Add("Condition", trial.condition)
                .Add("TrialType", trial.trialType)
                .Add("TrialN", trial.trialN)
                .Add("StimLabel", trial.stimLabel)
                .Add("StimColor", trial.stimColor)
                .Add("CorrectColor", trial.correctColor)
                .Add("Response", result.response)
                .Add("ResponseColor", result.responseColor)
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

        public void SetItemConfigurator(DmccStroopItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }
    }

    /// <summary>
    /// Writes one summary entry with the outcome counts, stamped with the task's start time.
    /// </summary>
    public class DmccStroopSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            DmccStroopAccumulatorOutput output = accumulatorOutput as DmccStroopAccumulatorOutput ?? new DmccStroopAccumulatorOutput();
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

    /// <summary>
    /// Counts the trials: a timeout only as no response, any other as correct or incorrect.
    /// </summary>
    public class DmccStroopAccumulator : EFMatAccumulator
    {
        private DmccStroopAccumulatorOutput _output => AccumulatorOutput as DmccStroopAccumulatorOutput;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            GeneralTaskTrialResult result = taskTrialResult as GeneralTaskTrialResult;
            _output.totalTrials++;
            if (result.timedOut)
            {
                _output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                _output.totalCorrect++;
            }
            else
            {
                _output.totalIncorrect++;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccStroopAccumulatorOutput();
        }
    }

    public class DmccStroopAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
