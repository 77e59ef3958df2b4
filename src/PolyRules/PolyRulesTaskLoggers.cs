/*
 * Collects per-trial results into running totals and writes them to the battery logs.
 * PolyRulesTaskAccumulator counts each PolyRulesTaskTrialResult and keeps one reaction time per
 * trial. PolyRulesTaskSummaryLogger turns that output into a single summary JSON object with the
 * average reaction time and the serialized script context. PolyRulesTaskTrialLogger writes a Start
 * event lazily on the first result or abort, one Trial event per result carrying the
 * configurator's current trial, and an End event when EndTrialLogger is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _Tasks._EFMat.Shared.GTP;
using BGC.Scripting;
using BGC.Utility;
using HardwareInput;
using LightJson;
using LightJson.BuilderExt;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace PolyRules {
    
    public class PolyRulesTaskAccumulatorOutput : ITaskAccumulatorOutput {
        public List<double> ReactionTimes { get; set; } = new List<double>();
        public int TotalCorrect { get; set; }
        public int TotalIncorrect { get; set; }
        public int TotalTimeouts { get; set; }
        public int TotalTrials { get; set; }
        
        /// <summary>
        /// Averages every entry, including the values added for timeouts. The list is never empty
        /// once an output exists, because the AddResults call that creates the output also adds one
        /// entry.
        /// </summary>
        public double CalculateAverageReactionTime() {
            return ReactionTimes.Average();
        }
    }

    public class PolyRulesTaskAccumulator : GeneralTaskAccumulator {
        private PolyRulesTaskAccumulatorOutput accumulatorOutput;
        /// <summary>
        /// Recorded as the reaction time of a timed-out trial and counted in the average. It stays
        /// 0 unless SetTimedOutReactionTime is called.
        /// </summary>
        private double timedOutReactionTime = 0;

        public void SetTimedOutReactionTime(double t) => timedOutReactionTime = t;
        
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            var results = taskTrialResult.CastToConcreteType<PolyRulesTaskTrialResult>();
            // The output is created on the first result, so Output returns null if no trial was
            // ever added.
            if (accumulatorOutput == null) {
                accumulatorOutput = new PolyRulesTaskAccumulatorOutput();
            }

            accumulatorOutput.TotalTrials++;
            // Every trial lands in exactly one of correct or incorrect. A timeout is counted on
            // top of that, so a timed-out trial not marked correct also adds to TotalIncorrect.
            if (results.isCorrect) { accumulatorOutput.TotalCorrect++; }
            if (!results.isCorrect) { accumulatorOutput.TotalIncorrect++; }
            if (results.timedOut) { accumulatorOutput.TotalTimeouts++; }

            if (!results.timedOut) {
                // Uses the hardware timestamps with a scale of 1000 when responseTimeHW is
                // positive, and otherwise the software times with a scale of 1. For example, a
                // trial with responseTimeHW of 0 uses responseStartTime and responseTime.
                var reactionTime = results.responseTimeHW > 0
                    ? GeneralTaskTrialLogger.CalculateReactionTime(results.responseStartTimeHW, results.responseTimeHW, false, 1000f)
                    : GeneralTaskTrialLogger.CalculateReactionTime(results.responseStartTime, results.responseTime, false, 1f);
                accumulatorOutput.ReactionTimes.Add(reactionTime);
            } else {
                accumulatorOutput.ReactionTimes.Add(timedOutReactionTime);
            }
        }

        public override ITaskAccumulatorOutput Output() {
            return accumulatorOutput;
        }
    }

    public class PolyRulesTaskSummaryLogger : GeneralTaskSummaryLogger {
        private GeneralTaskSummaryLogger _summaryLog;
        private PolyRulesTaskStageInfo _stageInfo;
        private GlobalRuntimeContext _scriptContext;
        private double _startTime;

        public PolyRulesTaskSummaryLogger(PolyRulesTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
            // The start time is taken when the logger is built, and that time, not the time of
            // Finalize, stamps the summary entry.
            _startTime = Epoch.Time;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput) {
            // A null output, as returned when no result was added, writes no summary.
            if (accumulatorOutput == null) { return; }

            var output = accumulatorOutput.CastToConcreteType<PolyRulesTaskAccumulatorOutput>();
            var data = new JsonObject {
                {"TotalTrials", output.TotalTrials},
                {"TotalCorrect", output.TotalCorrect},
                {"TotalIncorrect", output.TotalIncorrect},
                {"TotalTimeouts", output.TotalTimeouts},
                {"AverageReactionTime", output.CalculateAverageReactionTime()},
                {"Parameters", _scriptContext.Serialize()}
            };

            var summaryPart = "PolyRulesSummary";
            LogManager.GetBatteryLog().LogJsonObject(summaryPart, _startTime, data);
        }
    }
    
    public sealed class PolyRulesTaskTrialLogger : GeneralTaskTrialLogger {
        
        private GeneralPartLog _trialLog;
        private PolyRulesTaskStageInfo _stageInfo;
        private GlobalRuntimeContext _scriptContext;

        /// <summary>
        /// Must be set before AddResults, which reads ItemConfigurator.CurrentTrial to log the
        /// trial's data.
        /// </summary>
        public PolyRulesTaskItemConfigurator ItemConfigurator;

        public PolyRulesTaskTrialLogger(PolyRulesTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
        }
        
        private void BeginTrialLogger() {
            var trialName = "PolyRulesTrial";
            _trialLog = LogManager.CreateGeneralLog(trialName, _stageInfo.Serialize(), _scriptContext.Serialize(), new JsonObject(), false);

            _trialLog.LogJsonObject(new JsonObject() {
                {"Event", "Start"}, 
                {"Time", Epoch.Time}
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            var results = (PolyRulesTaskTrialResult) taskTrialResult;
            
            // The log is opened on first use, so a Start event always comes before the first Trial
            // or Abort event.
            if (_trialLog == null) { BeginTrialLogger(); }
            
            // Log details about trial
            _trialLog.LogJsonObject(new JsonObject() {
                {"Event", "Trial"}, 
                {"TrialData", ItemConfigurator.CurrentTrial.ToJson()},
                {"Response", results.response},
                {"CorrectResponse", results.correctResponse},
                {"IsCorrect", results.isCorrect},
                {"TimedOut", results.timedOut},
                {"PresentationTime", results.presentationTime},
                {"ResponseStartTime", results.responseStartTime},
                {"ResponseStartTimeHW", results.responseStartTimeHW},
                {"ResponseStartTimeHWA", CalculateAdjustedInputTime(results.responseStartTimeHW)},
                {"ResponseTime", results.responseTime},
                {"ResponseTimeHW", results.responseTimeHW},
                {"ResponseTimeHWA", CalculateAdjustedInputTime(results.responseTimeHW)},
                {"ReactionTime", CalculateReactionTime(results.responseStartTime, results.responseTime, results.timedOut)},
                {"ReactionTimeHW", CalculateReactionTime(results.responseStartTimeHW, results.responseTimeHW, results.timedOut, 1000f)}
            });
        }

        public override void AddAbortRequest(AbortRequest request) {
            if (_trialLog == null) { BeginTrialLogger(); }
            
            _trialLog.LogJsonObject(new JsonObject() {
                {"Event", "Abort"}, 
                {"Type", request.requestType.ToString()},
                {"Reason", request.reason},
                {"Time", Epoch.Time}
            });
        }

        /// <summary>
        /// Valid only after a result or abort has opened the log. It writes the End event but does
        /// not create the log itself.
        /// </summary>
        public void EndTrialLogger() {
            _trialLog.LogJsonObject(new JsonObject() {
                {"Event", "End"}, 
                {"Time", Epoch.Time}
            });
        }
    }
}
