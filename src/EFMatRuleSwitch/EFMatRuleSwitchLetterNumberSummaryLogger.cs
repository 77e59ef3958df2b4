/*
 * Writes the end-of-task summary for the letter/number rule-switch task as one JSON object in the
 * battery log. Finalize reads the accumulated totals and groups them into letter, number, switch,
 * non-switch and overall blocks. Each block has hits, misses, no-responses, accuracy and average
 * hit reaction time. logName, startTime and serializedScriptContext are inherited from the base
 * summary logger, so they must be set before Finalize runs. EndTime is stamped at the moment
 * Finalize is called.
 */
using BGC.Utility;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch {
	public class EFMatRuleSwitchLetterNumberSummaryLogger : EFMat.EFMatSummaryLogger
	{
		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
		{
			// A null or different output type does not stop logging: a freshly constructed output
			// is used instead, so the entry is still written with whatever that object holds.
			EFMatRuleSwitchLetterNumberAccumulatorOutput output = accumulatorOutput as EFMatRuleSwitchLetterNumberAccumulatorOutput ?? new EFMatRuleSwitchLetterNumberAccumulatorOutput();
			BatteryLog log = BGC.Utility.LogManager.GetBatteryLog();
			log.LogJsonObject(logName, startTime, new JsonObject()
			{
				 { "Parameters", serializedScriptContext },
				 { "TotalTrials", output.totalTrials },
				 { "LetterHits", output.totalLetterHits },
				 { "LetterMisses", output.totalLetterMisses },
				 { "LetterNoResponse", output.totalLetterNoResponses },
				 { "LetterHitAccuracy", output.totalLetterHitAccuracy },
				 { "LetterHitAverageReactionTime", output.totalLetterHitAverageReactionTime },

				 { "NumberHits", output.totalNumberHits },
				 { "NumberMisses", output.totalNumberMisses },
				 { "NumberNoResponse", output.totalNumberNoResponses },
				 { "NumberHitAccuracy", output.totalNumberHitAccuracy },
				 { "NumberHitAverageReactionTime", output.totalNumberHitAverageReactionTime },

				 { "SwitchHits", output.totalSwitchHits },
				 { "SwitchMisses", output.totalSwitchMisses },
				 { "SwitchNoResponse", output.totalSwitchNoResponses },
				 { "SwitchHitAccuracy", output.totalSwitchHitAccuracy },
				 { "SwitchHitAverageReactionTime", output.totalSwitchHitAverageReactionTime },

				 { "NonSwitchHits", output.totalNonSwitchHits },
				 { "NonSwitchMisses", output.totalNonSwitchMisses },
				 { "NonSwitchNoResponse", output.totalNonSwitchNoResponses },
				 { "NonSwitchHitAccuracy", output.totalNonSwitchHitAccuracy },
				 { "NonSwitchHitAverageReactionTime", output.totalNonSwitchHitAverageReactionTime },

				 { "TotalHits", output.totalCorrect },
				 { "TotalMisses", output.totalIncorrect },
				 { "TotalNoResponse", output.totalNoResponse },
				 { "TotalHitAccuracy", output.totalHitAccuracy },
				 { "TotalHitAverageReactionTime", output.totalHitAverageReactionTime },

				 { "StartTime", startTime },
				 { "EndTime", Epoch.Time }
			});
		}
	}
}
