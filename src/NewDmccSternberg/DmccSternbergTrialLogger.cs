/*
 * Writes a start event, one JSON event per trial and an end event to a general part log named
 * NewDmccSternberg. AddResults opens the log itself if BeginTrialLogger has not run. It takes the
 * word lists, probe and correct answer from the item configurator, which must already be set
 * through SetItemAndTaskConfigurator and still hold the trial being reported.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using BGC.Utility.Csv;
using BGC.Utility;
using EFMat;
using LightJson;

namespace NewDmccSternberg
{
//
// This one class has all the details for all the parts logging
//
public class DmccSternbergTrialLogger : EFMatTrialLogger
{
	GeneralPartLog TrialLog;

	DmccSternbergItemConfigurator itemConfigurator;
	DmccSternbergTaskConfig taskConfigurator;

	public override void BeginTrialLogger()
	{
		string partName = "NewDmccSternberg";
		TrialLog = LogManager.CreateGeneralLog(partName, serializedStageInfo, serializedScriptContext, null, false);
		TrialLog.LogJsonObject(new JsonObject()
		{
			{ "Event", "Start" },
			{ "Time", Epoch.Time },
		});
	}

	public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
	{
		if (TrialLog == null) {
			BeginTrialLogger();
		}

		DmccSternbergTaskTrialResult result = taskTrialResult as DmccSternbergTaskTrialResult;

		double responseTime = result.responseTime;

		List<string> list1 = itemConfigurator.Trial.list1;
		// RemoveAll edits the trial's own list in place, so blank words are stripped from the
		// dataset item itself, not from a copy.
		list1.RemoveAll(string.IsNullOrWhiteSpace);

		List<string> list2 = itemConfigurator.Trial.list2;
		list2.RemoveAll(string.IsNullOrWhiteSpace);

		// Response, correctness and times come from the result, while the lists, probe and correct
		// answer come from the configurator's current trial.
		TrialLog.LogJsonObject(new JsonObject() {
			{ "Event", "Trial" },
			{ "List1", string.Join(", ",list1) },
			{ "List2", string.Join(", ", list2) },
			{ "Probe", itemConfigurator.Trial.probe },
			{ "CorrectResponse", itemConfigurator.Trial.correct },
			{ "Response", result.response },
			{ "IsCorrect", result.isCorrect },
			{ "PresentationTime", result.presentationTime },
			{ "ResponseStartTime", result.responseStartTime },
			{ "ResponseTime", responseTime },
			{ "ReactionTime", result.timedOut ? -1 : responseTime - result.responseStartTime },
			{ "TimedOut", result.timedOut },
		});
	}

	/// <summary>
	/// Needs TrialLog to exist, so BeginTrialLogger or an AddResults call must come first.
	/// </summary>
	public override void EndTrialLogger() {
		TrialLog.LogJsonObject(new JsonObject()
		{
			{ "Event", "End" },
			{ "Time", Epoch.Time },
		});
	}

	public void SetItemAndTaskConfigurator(DmccSternbergItemConfigurator itemConfig, DmccSternbergTaskConfig taskConfig) {
		taskConfigurator = taskConfig;
		itemConfigurator = itemConfig;
	}
}

} // end namespace DmccSternberg
