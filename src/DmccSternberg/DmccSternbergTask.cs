/*
 * Runs each Sternberg trial on the CoreTask hooks. The pretrial waits out the item's inter-trial
 * interval, then has the stimulus view show the two word lists and the delay; the trial itself
 * begins with the probe. So the response view, which stamps the response start when it is
 * presented, and the responder, whose timeout runs from its start, both open with the probe. The
 * selected button (0 for NO, 1 for YES, -1 on a timeout) is scored against the item's correct
 * index, and the result feeds feedback, the trial logger and the accumulator. The build compiles
 * this file into NewDmccSternberg as well; DmccSternbergTaskGeneration.cs in each folder holds what
 * differs.
 */
using BGC.Utility;
using CoreTP;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccSternberg
{
	public partial class DmccSternbergTask : CoreTask
	{
		private CoreTimer _itiTimer;

		/// <summary>
		/// The Epoch time at which the current trial's first list appeared.
		/// </summary>
		private double _listsPresentationTime;

		private DmccSternbergItemConfigurator _itemConfigurator => ItemConfigurator as DmccSternbergItemConfigurator;
		private DmccSternbergTaskConfig _taskConfig => Config as DmccSternbergTaskConfig;

		protected override void DoPretrial(ITaskTrial trial)
		{
			PresentLists(trial);
		}

		/// <summary>
		/// async void, so DoPretrial returns at once; the trial runs when PretrialDone is called
		/// after the lists and the delay.
		/// </summary>
		private async void PresentLists(ITaskTrial trial)
		{
			if (_itiTimer == null)
			{
				_itiTimer = new CoreTimer();
			}
			await _itiTimer.StartDelay(_itemConfigurator.Trial.iti);

			_listsPresentationTime = Epoch.Time;
			await (trial.StimulusView() as DmccSternbergStimulusView).PresentLists();

			PretrialDone(trial);
		}

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
			DmccSternbergResponderOutput responderOutput = ResponderOutput(trialOutput) as DmccSternbergResponderOutput;

			return new DmccSternbergTaskTrialResult
			{
				presentationTime = _listsPresentationTime,
				responseStartTime = responderOutput.responseStartTime,
				responseTime = responderOutput.responseTime,
				response = responseOutput.SelectedInt,
				isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, responseOutput.SelectedInt),
				timedOut = responderOutput.timedOut
			};
		}

		protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
		{
			DmccSternbergTaskTrialResult result = trialResult as DmccSternbergTaskTrialResult;
			return new DmccSternbergFeedbackProperties
			{
				isCorrect = result.isCorrect,
				isTimeout = result.timedOut,
				timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig
			};
		}

		/// <summary>
		/// Returns null, which ends the task, once the sequence index passes the dataset's trials.
		/// </summary>
		protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
		{
			_itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
			{
				trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex,
				trialOutput = TrialOutput,
				trialResult = TrialResult
			});

			if (!_itemConfigurator.HasItemConfig)
			{
				return null;
			}

			currentTrial.StimulusView().SetConfig(new DmccSternbergStimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
			currentTrial.ResponseView().SetConfig(NextResponseViewConfig());
			return currentTrial;
		}

		/// <summary>
		/// Both loggers take the task's start time and log name, and the stage and scripting
		/// context when the config carries PartLoggingMeta.
		/// </summary>
		protected override void SetupLoggers()
		{
			TrialLogger.startTime = OldEFMatPresentationTime;
			TrialLogger.logName = LogName;
			TaskSummaryLogger.startTime = OldEFMatPresentationTime;
			TaskSummaryLogger.logName = LogName;

			PartLoggingMeta meta = _taskConfig.LoggingMeta as PartLoggingMeta;
			if (meta == null)
			{
				return;
			}
			TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
			TrialLogger.serializedScriptContext = meta.serializedScriptingContext;
			TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
		}

		protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
		{
			(TrialLogger as DmccSternbergTrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
			TrialLogger.AddResults(TrialResult, trialOutput);
		}

		protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			(TaskAccumulator as DmccSternbergAccumulator).SetTaskConfig(_taskConfig);
			TaskAccumulator.AddResults(taskTrialResult, trialOutput);
		}

		protected override void FinalizeLoggers()
		{
			TrialLogger.EndTrialLogger();
			TaskSummaryLogger.Finalize(TaskAccumulator.Output());
		}
	}


	/// <summary>
	/// One trial's record. response is the selected button, -1 when the trial timed out; the times
	/// are Epoch times.
	/// </summary>
	public class DmccSternbergTaskTrialResult : GeneralTaskTrialResult
	{
		public double presentationTime;
		public double responseStartTime;
		public double responseTime;
		public int response;
	}
}
