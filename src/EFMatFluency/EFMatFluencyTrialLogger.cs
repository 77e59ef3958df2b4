/*
 * Writes a per-trial event log for the fluency task: a Start event when logging begins, one Trial
 * event per result with the operands, answer options, timings and outcome, and an End event when
 * logging ends. The trial number comes from the item set through SetItemConfig, which must be
 * supplied before results arrive.
 */
using BGC.Utility;
using LightJson;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyTrialLogger : EFMat.EFMatTrialLogger
    {
        /// <summary>
        /// Created in BeginTrialLogger, or on demand by AddResults if results arrive first.
        /// </summary>
        GeneralPartLog TrialLog;
        
        private EFMatFluencyItemConfigurator itemConfigurator;

        public override void BeginTrialLogger()
        {
            base.BeginTrialLogger();
            
            TrialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            
            TrialLog.LogJsonObject(new JsonObject()
            {
                {"Event", "Start"},
                {"Time", Epoch.Time}
            });
        }
        
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var trialResult = taskTrialResult as EFMatFluencyTaskTrialResult;

            // Beginning here also writes the Start event before the first Trial event.
            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            TrialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Trial"},
                {"TrialNumber", (double)itemConfigurator.trialIndex},
                {"Num1", (double)trialResult.num1},
                {"Num2", (double)trialResult.num2},
                {"Operation", trialResult.operationSymbol},
                {"CorrectAnswer", (double)trialResult.correctAnswer},
                {"SetOfAnswerOptions", trialResult.setOfAnswerOptions},
                {"TrialStartTime", trialResult.trialStartTime},
                {"PresentationTime", trialResult.presentationTime},
                {"ResponseTime", trialResult.responseTime},
                {"ReactionTime", trialResult.reactionTime},
                {"CorrectlyAnswered", trialResult.isCorrect},
                {"Response", (double)trialResult.selectedAnswer},
                {"TimedOut", trialResult.timedOut}
            });
        }

        public override void EndTrialLogger()
        {
            TrialLog.LogJsonObject(new JsonObject()
            {
                {"Event", "End"},
                {"Time", Epoch.Time}
            });
            
            // The End event is written before the base class finishes its own shutdown.
            base.EndTrialLogger();
        }
          
        /// <summary>
        /// The item set here supplies the trialIndex that labels later Trial events.
        /// </summary>
        public void SetItemConfig(EFMatFluencyItemConfigurator itemConfig)
        {
            itemConfigurator = itemConfig;
        }
    }
}
