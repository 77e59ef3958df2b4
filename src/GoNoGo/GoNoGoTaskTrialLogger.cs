/*
 * Keeps the per-trial log for a run. The log is opened with a Start event on the first result or
 * abort. Each result then adds one entry describing the trial shown and the collectible and
 * navigation responses, aborts add their own entries, and EndTrialLogger closes the sequence with
 * an End event. The trial details come from ItemConfigurator.CurrentTrial, so the configurator
 * must be assigned and must not yet have moved to the next trial when AddResults runs for the
 * current one.
 */
using BGC.Log;
using BGC.MonoUtility;
using BGC.Scripting;
using BGC.Utility;
using LightJson;
using System;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoTaskTrialLogger : GeneralTaskTrialLogger
    {
        /// <summary>
        /// Created on first need by BeginTrialLogger, and null until then.
        /// </summary>
        protected GeneralPartLog trialLog;



        protected Stimuli.GoNoGoTaskStageInfo stageInfo;
        protected GlobalRuntimeContext scriptContext;

        public GoNoGoTaskItemConfigurator ItemConfigurator;

        public GoNoGoTaskTrialLogger(Stimuli.GoNoGoTaskStageInfo stageInfo, Stimuli.AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            this.stageInfo = stageInfo;
            this.scriptContext = scriptContext;
        }

        /// <summary>
        /// Creates the log with the stage info and script parameters as its header, then writes the
        /// Start event, so every log opens with Start whichever call came first.
        /// </summary>
        private void BeginTrialLogger()
        {
            trialLog = LogManager.CreateGeneralLog("GoNoGoTrial", stageInfo.Serialize(), scriptContext.Serialize());

            trialLog.LogJsonObject(new JsonObject()
            {
                { "Event", "Start" },
                { "Time", Epoch.Time },
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // This is a direct cast, so a result of any other type throws.
            var result = (GoNoGoTaskTrialResult)taskTrialResult;

            if (trialLog == null)
            {
                BeginTrialLogger();
            }

            // The trial number is always written, even when the trial had neither kind of
            // response.
            JsonObject data = new JsonObject() { { "Trial", result.TrialNumber } };

            if (result.EvaluatorOutput.HasCollectibleResponse)
            {
                data.Add("CollectibleTrial", ItemConfigurator.CurrentTrial.ToJson());
                data.Add("CollectibleResponse", GetCollectibleResponseLogEntry(result));
            }

            if (result.EvaluatorOutput.HasNavResponse)
            {
                // The response's Index selects which of the trial's shared navigation stimuli is
                // logged; an index outside that list throws.
                GoNoGoNavigationStimulus selectedNavStimulus = ItemConfigurator.CurrentTrial.SharedNavStimuli[result.navResponse.Index];
                data.Add("NavTrial", selectedNavStimulus.ToJson());
                data.Add("NavResponse", GetNavResponseLogEntry(result));
            }

            data.Add("Time", Epoch.Time);

            trialLog.LogJsonObject(data);
        }

        /// <summary>
        /// Returns JsonObject describing the response to this collectible trial
        /// </summary>
        private JsonObject GetCollectibleResponseLogEntry(GoNoGoTaskTrialResult result)
        {
            if (!result.EvaluatorOutput.HasCollectibleResponse)
                return null;

            // A negative response time marks a timeout, and both the response time and the
            // reaction time are then logged as -1. Otherwise the reaction time is the response
            // time minus the appear time, so appear 5000 and response 5350 give 350.
            bool timedOut = result.collectibleResponse.ResponseTimeEpoch < 0;
            return new JsonObject()
            {
                { "TimedOut", timedOut },
                { "AppearTimeEpoch", result.collectibleResponse.AppearTimeEpoch },
                { "ResponseTimeEpoch", timedOut ? -1 : result.collectibleResponse.ResponseTimeEpoch },
                { "ReactionTimeMS", timedOut ? -1 : result.collectibleResponse.ResponseTimeEpoch - result.collectibleResponse.AppearTimeEpoch },
                { "IsCorrect", result.EvaluatorOutput.CollectibleCorrect },
            };
        }

        /// <summary>
        /// Returns JsonObject describing the response to this nav trial
        /// </summary>
        private JsonObject GetNavResponseLogEntry(GoNoGoTaskTrialResult result)
        {
            if (!result.EvaluatorOutput.HasNavResponse)
                return null;

            GoNoGoNavResponse response = result.navResponse;

            bool timedOut = result.navResponse.ResponseTimeEpoch < 0;
            // Directions are written by enum name, and the timeout and -1 rules match the
            // collectible entry.
            return new JsonObject()
            {
                { "Index", response.Index },
                { "TimedOut", timedOut },
                { "Directions", new JsonArray(response.Directions.Select(x => new JsonValue(x.ToString()))) },
                { "AppearTimeEpoch", result.navResponse.AppearTimeEpoch },
                { "ResponseTimeEpoch", timedOut ? -1 : result.navResponse.ResponseTimeEpoch },
                { "ReactionTimeMS", timedOut ? -1 : result.navResponse.ResponseTimeEpoch - result.navResponse.AppearTimeEpoch },
                { "IsCorrect", result.EvaluatorOutput.NavCorrect },
            };
        }

        /// <summary>
        /// Opens the log first if needed, so an abort before any trial still follows a Start event.
        /// </summary>
        public override void AddAbortRequest(AbortRequest request)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }

            trialLog.LogJsonObject(new JsonObject()
            {
                { "Event", "Abort" },
                { "Type", request.requestType.ToString() },
                { "Reason", request.reason },
                { "Time", Epoch.Time },
            });
        }

        /// <summary>
        /// Assumes the log exists, so call it only after at least one AddResults or
        /// AddAbortRequest; before that trialLog is null.
        /// </summary>
        public void EndTrialLogger()
        {
            trialLog.LogJsonObject(new JsonObject()
            {
                { "Event", "End" },
                { "Time", Epoch.Time },
            });
        }
    }
}
