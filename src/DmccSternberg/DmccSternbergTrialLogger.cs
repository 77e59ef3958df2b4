/*
 * Writes a start record, one record per trial and an end record to a general part log. Each trial
 * record combines the evaluated result with the current trial item, which it reads from the item
 * configurator. So SetItemAndTaskConfigurator must be called before any results arrive, and the
 * configurator must still point at the trial being logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BGC.Extensions;
using BGC.Audio;
using BGC.IO;
using BGC.LangUtil;
using BGC.Users;
using BGC.Utility;
using TaskPattern;
using JALVOTIA.Core;
using LightJson;
using EFMat;


namespace DmccSternberg
{
	public class DmccSternbergTrialLogger : EFMatTrialLogger
	{
		private GeneralPartLog TrialLog;
		private DmccSternbergItemConfigurator itemConfigurator;
		private DmccSternbergTaskConfig taskConfigurator;


		public override void BeginTrialLogger()
		{
			string logType = "DmccSternberg";
			TrialLog = LogManager.CreateGeneralLog(logType, serializedStageInfo, serializedScriptContext);
			TrialLog.LogJsonObject(new JsonObject()
				.Add("Event", "Start")
				.Add("Time", Epoch.Time)
			);
		}


		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// Opens the log on the first result if BeginTrialLogger has not already been called.
			if (TrialLog == null)
			{
				BeginTrialLogger();
			}

			DmccSternbergTaskTrialResult r = taskTrialResult as DmccSternbergTaskTrialResult;
			double responseTime = r.responseTime;

			List<string> list1 = itemConfigurator.Trial.list1;
			// RemoveAll works on the item's own lists, so blank entries, such as an empty
			// separator kept at the end of list1, are removed from the dataset item itself and not
			// only from this record. For example, ["a","b",""] logs as "a, b".
			list1.RemoveAll(string.IsNullOrWhiteSpace);

			List<string> list2 = itemConfigurator.Trial.list2;
			list2.RemoveAll(string.IsNullOrWhiteSpace);


			// Reaction time is the response time minus the time the buttons appeared; for example
			// 12.8 - 11.3 = 1.5. Timed-out trials log -1 instead.
			TrialLog.LogJsonObject(new JsonObject()
				.Add("Event", "Trial")
				.Add("List1", string.Join(", ", list1))
				.Add("List2", string.Join(", ", list2))
				.Add("Probe", itemConfigurator.Trial.probe)
				.Add("CorrectResponse", itemConfigurator.Trial.correct)
				.Add("Response", r.response)
				.Add("IsCorrect", r.isCorrect)
				.Add("PresentationTime", r.presentationTime)
				.Add("ResponseStartTime", r.responseStartTime)
				.Add("ResponseTime", responseTime)
				.Add("ReactionTime", r.timedOut ? -1 : responseTime - r.responseStartTime)
				.Add("TimedOut", r.timedOut)
			);
		}


		public override void EndTrialLogger()
		{
			TrialLog.LogJsonObject(new JsonObject()
				.Add("Event", "End")
				.Add("Time", Epoch.Time)
			);
		}


		public void SetItemAndTaskConfigurator(DmccSternbergItemConfigurator itemConfig, DmccSternbergTaskConfig taskConfig)
		{
			taskConfigurator = taskConfig;
			itemConfigurator = itemConfig;
		}


		private string CardString(bool isWholeNumber, string numerator, string denominator)
		{
			if (isWholeNumber)
			{
				return numerator;
			}

			return numerator + "/" + denominator;
		}

	}
}
