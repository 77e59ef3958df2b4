/*
 * Writes one JSON event per trial of the letter/number rule-switch task into a general log,
 * bracketed by Start and End events. The log is opened by BeginTrialLogger, or by the first
 * AddResults if it was not opened yet. Trial fields come partly from the trial result and partly
 * from the item configurator, which SetItemConfig1 must supply before any trial is logged.
 */
using BGC.Utility;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch
{
	public class EFMatRuleSwitchLetterNumberTrialLogger : EFMat.EFMatTrialLogger
	{
		GeneralPartLog TrialLog;
		EFMatRuleSwitchLetterNumberItemConfigurator itemConfigurator;

		public override void BeginTrialLogger()
		{
			var logName = "EFMatRuleSwitch";

			TrialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext, null, false);
			TrialLog.LogJsonObject(new JsonObject
			{
				{ "Event", "Start" },
				{ "Time", Epoch.Time }
			});
		}

		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			EFMatRuleSwitchTaskTrialResult casted = taskTrialResult as EFMatRuleSwitchTaskTrialResult;
			// With includeFeedbackTimeInReactionTime set, the response time is the current time at
			// logging, after feedback, not the recorded response moment.
			double responseTime = includeFeedbackTimeInReactionTime ? Epoch.Time : casted.responseTime;

			if(TrialLog == null)
				BeginTrialLogger();

			// Timed-out trials log -1; otherwise presentation at 100.0 and response at 100.8 give
			// 0.8.
			double reactionTime = casted.timedOut ? -1 : responseTime - casted.presentationTime;

			TrialLog.LogJsonObject(new JsonObject
			{
				{ "Event", "Trial" },
				{ "TrialNumber", itemConfigurator.trialIndex },
				{ "TargetProp1", itemConfigurator.Trial().letterNumTrialType.ToString() },
				{ "TargetProp2", itemConfigurator.Trial().letterNumProblemType.ToString() },
				{ "ValueProp1", itemConfigurator.Trial().problemValueStimA.ToString() },
				{ "ValueProp2", itemConfigurator.Trial().problemValueStimB.ToString() },
				{ "ResponseProp1", casted.letterNumberResponse.Item1.ToString() },
				{ "ResponseProp2", casted.letterNumberResponse.Item2.ToString() },

				{ "IsCorrect", casted.isCorrect },
				{ "IsSwitchTrial", casted.isSwitchTrial },
				{ "PresentationTime", casted.presentationTime },
				{ "ResponseTime", responseTime },
				{ "ReactionTime", reactionTime},
				{ "IsNoResponse", casted.timedOut }
			});

		}
		public override void EndTrialLogger()
		{
			TrialLog.LogJsonObject(new JsonObject
			{
					{ "Event", "End" },
					{ "Time", Epoch.Time }
			});
		}

		 public void SetItemConfig1(EFMatRuleSwitchLetterNumberItemConfigurator itemConfig){
			itemConfigurator = itemConfig;
		}
	}
}
