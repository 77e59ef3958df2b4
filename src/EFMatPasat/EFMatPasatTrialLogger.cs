/*
 * Writes per-trial JSON to a general log of type "EFMatPasat": a Start event, one Trial event per
 * result, and an End event. SetItemConfig must be called before AddResults, because the trial
 * index is read from that configurator. AddResults starts the log itself if BeginTrialLogger was
 * not called first.
 */
using UnityEngine;
using BGC.Core;
using LightJson;
using BGC.Utility;
using EFMat;
using TaskPattern;

namespace EFMatPasat
{
    public class EFMatPasatTrialLogger : EFMatTrialLogger
    {
        GeneralPartLog TrialLog;
        private EFMatPasatItemConfigurator itemConfigurator;

        public override void BeginTrialLogger()
        {
            string generalLogType = "EFMatPasat";

            TrialLog = LogManager.CreateGeneralLog(generalLogType, serializedStageInfo, serializedScriptContext);

            TrialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Start"},
                {"Time", Epoch.Time}
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The response time is taken when the result is logged. ReactionTime is that value
            // minus presentationTime; for example, presented at 10.0 and logged at 11.5 gives 1.5.
            var responseTime = Epoch.Time;
            var result = taskTrialResult as EFMatPasatTaskTrialResult;

            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            // Trial 0 logs only its cue and presentation time; it has no previous number, sum or
            // response.
            if (itemConfigurator.trialIndex == 0)
            {
                TrialLog.LogJsonObject(new JsonObject
                {
                    { "Event", "Trial" },
                    { "TrialNumber", itemConfigurator.trialIndex},
                    { "CurrentCue", result.currentCue },
                    { "PresentationTime", result.presentationTime }
                });
            }
            else
            {
                TrialLog.LogJsonObject(new JsonObject
                {
                    { "Event", "Trial" },
                    { "TrialNumber", itemConfigurator.trialIndex },
                    { "CurrentCue", result.currentCue },
                    { "PreviousNumber", result.previousNumber },
                    { "CorrectSum", result.correctSum },
                    { "SetOfAnswerOptions", result.setOfAnswerOptions },
                    { "PresentationTime", result.presentationTime },
                    { "ResponseTime", responseTime },
                    { "ReactionTime", responseTime - result.presentationTime },
                    { "CorrectlyAnswered", result.isCorrect },
                    { "Response", result.selectedAnswer },
                    { "TimedOut", result.timedOut }
                });
            }
        }

        /// <summary>
        /// Needs TrialLog to have been created by BeginTrialLogger or by an earlier AddResults
        /// call.
        /// </summary>
        public override void EndTrialLogger()
        {
            TrialLog.LogJsonObject(new JsonObject
            {
                {"Event", "End"},
                {"Time", Epoch.Time}
            });
        }

        public void SetItemConfig(EFMatPasatItemConfigurator itemConfig)
        {
            itemConfigurator = itemConfig;
        }

    }

}
