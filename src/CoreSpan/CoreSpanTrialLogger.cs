using EFMat;
using TaskPattern;
using BGC.Utility;
using LightJson;
using LightJson.Serialization;
using System;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// Trial Logger Object for Core Span Task Pattern
    /// </summary>
    public class CoreSpanTrialLogger : GeneralTaskTrialLogger
    {
        /// <summary>
        /// Passed when the log is created, so it must be set before the first result or
        /// BeginTrialLogger.
        /// </summary>
        public LightJson.JsonObject serializedStageInfo;  // Description of stage for trial implementation
        // For tracking task events and results
        private GeneralPartLog TrialLog;
        private CoreSpanTaskConfig taskConfig;
        private CoreSpanItemConfigurator itemConfigurator;

        // for calculating duration
        private double _startTime;

        // trial index count
        private int _trialIndex;

        // Log name
        public string LogName
        {
            get
            {
                return "LetterNumberSequencingTrial";
            }
        }

        /// <summary>
        /// Report when the explicit trials start
        /// </summary>
        public double StartTime
        {
            // A start time that is zero or negative is logged as -1.
            get { if (_startTime > 0) { return _startTime; } return -1; }
            set { _startTime = value; }
        }

        /// <summary>
        /// Initialize Trial Logger at start of the Task 
        /// </summary>
        public void BeginTrialLogger()
        {
            // Also created on demand by the first AddResults if this was not called.
            TrialLog = LogManager.CreateGeneralLog(LogName, serializedStageInfo, null, null, false);
            TrialLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", StartTime));
        }

        /// <summary>
        /// Add Results for log
        /// </summary>
        /// <param name="taskTrialResult"> Task Trial Result for core span task </param>
        /// <param name="trialOutput"> Task Trial Output for core span task </param>
         public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            // Requires SetConfigurator to have been called, because the task config's dataset is
            // read here.
            GetTargetSequenceList();

            // Add results to Log
            CoreSpanTaskTrialResult trialResult = taskTrialResult as CoreSpanTaskTrialResult;

            // Timed-out trials log -1 for both times. ReactionTime is measured from presentation,
            // ResponseTime from the start of the response.
            TrialLog.LogJsonObject(new JsonObject()
                .Add("Event", "Trial")
                .Add("TrialNumber", trialResult.trialNum)
                .Add("TargetSequence", trialResult.sequence)
                .Add("InputSequence", trialResult.response)
                .Add("IsCorrect", trialResult.isCorrect)
                .Add("PresentationTime", trialResult.presentationTime)
                .Add("ReactionTime", trialResult.timedOut ? -1 : trialResult.responseSubmitTime - trialResult.presentationTime)
                .Add("ResponseStart", trialResult.responseStartTime)
                .Add("ResponseSubmit", trialResult.responseSubmitTime)
                .Add("ResponseTime", trialResult.timedOut ? -1 : trialResult.responseSubmitTime - trialResult.responseStartTime)
                .Add("TimedOut", trialResult.timedOut));
        }

        /// <summary>
        /// Mark End of Stage in Log
        /// </summary>
        public void EndTrialLogger()
        {
            // Requires the log to exist, through BeginTrialLogger or at least one AddResults.
            TrialLog.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", BGC.Utility.Epoch.Time));
        }

        /// <summary>
        /// Log Trial Index
        /// </summary>
        /// <param name="trialIndex">Index of current trial</param>
        public void SetTrialIndex(int trialIndex)
        {
            _trialIndex = trialIndex;
        }

        public void SetConfigurator(CoreSpanItemConfigurator itemConfigurator, CoreSpanTaskConfig taskConfig)
        {
            this.taskConfig = taskConfig;
            this.itemConfigurator = itemConfigurator;
        }

        private string GetTargetSequenceList()
        {
            return new string(taskConfig.dataset.Evaluator.GetTargetSequence());
        }
    }
}
