/*
 * Runs each DmccAxCpt trial by overriding CoreTask hooks. Before a trial it waits out an
 * inter-trial interval. It then configures the trial and its stimulus and response views from the
 * item configurator, and links the two views to each other through callbacks. After the trial it
 * turns the responder and mind-wandering outputs into a scored result that feeds feedback, the
 * trial logger and the accumulator. The item configurator is the shared state: NextTrial advances
 * it, and the later steps read its current trial config.
 */
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using EFMat;
using MuriHub;
using CoreTP;

namespace DmccAxCpt
{
	public class DmccAxCptTask : CoreTask
	{
		/// <summary>
		/// Created on first use and reused by every later pretrial wait.
		/// </summary>
		private CoreTimer _itiTimer;

		/// <summary>
		/// Casts of the base class's configurator and config; they are null when the base holds
		/// another type, and every use below then throws.
		/// </summary>
		private DmccAxCptItemConfigurator _itemConfigurator => ItemConfigurator as DmccAxCptItemConfigurator;
		private DmccAxCptTaskConfig _taskConfig => Config as DmccAxCptTaskConfig;

		protected override void DoPretrial(ITaskTrial trial)
		{
			WaitForITI(trial);
		}

		/// <summary>
		/// async void, so DoPretrial returns before the delay ends; the trial only goes on when
		/// PretrialDone is called after the awaited delay.
		/// </summary>
		private async void WaitForITI(ITaskTrial trial)
		{
			if (_itiTimer == null)
			{
				_itiTimer = new CoreTimer();
			}

			// The delay comes from the current item's trial data, not from the task-level timing
			// config.
			await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDuration);

			PretrialDone(trial);
		}


		/// <summary>
		/// Builds the result from three sources: the response output, the responder's timing fields
		/// and the MindWanderingTrialOutput that DmccAxCptTaskTrial creates and fills.
		/// </summary>
		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			var responseoutput = ResponseOutput(trialOutput);
			var responderOutput = ResponderOutput(trialOutput) as DmccAxCptResponderOutput;

			var mw = trialOutput as MindWanderingTrialOutput;
			UnityEngine.Debug.Log($"mwOutput: {mw}, start: {mw.startTime}, end: {mw.endTime}, selected: {mw.selectedNum}\n");


			// The cue, probe and border presentation times are read back from the stimulus view
			// that showed them.
			var stim = Trial.StimulusView() as DmccAxCptStimulusView;
			// A timeout records response 0. A startTime above zero marks the question as shown; if
			// it was not shown, the response is -1. Example: start 12.4, end 14.1 gives a response
			// time of 1.7.
			var taskTrialResult = new DmccAxCptTaskTrialResult
			{
				presentationTime = EFMatNonITIPresentationTime,
				responseStartTime = responderOutput.responseStartTime,
				responseTime = responderOutput.responseTime,
				firstResponseTime = responderOutput.firstResponseTime,
				response = responderOutput.timedOut ? 0 : responseoutput.SelectedInt,
				isCorrect = IsCorrect(responseoutput.SelectedInt, responderOutput.timedOut),
				timedOut = responderOutput.timedOut,
				presentCueTime = stim.presentCue,
				presentProbeTime = stim.presentProbe,
				presentBorderTime = stim.presentBorder,
				firstResponse = responderOutput.firstResponse,
				secondResponse = responderOutput.secondResponse,
				probeResponseStartTime = responderOutput.probeResponseStartTime,
				presentedMindWandering = mw.startTime > 0,
				mindWanderingResponseTime = mw.endTime - mw.startTime,
				mindWanderingResponse = mw.startTime > 0 ? mw.selectedNum : -1
			};

			return taskTrialResult;
		}


		/// <summary>
		/// A timeout is scored as if 0 were selected, so the dataset evaluator decides whether no
		/// response counts as correct for this item.
		/// </summary>
		private bool IsCorrect(int selectedValue, bool timedOut)
		{
			if (timedOut)
			{
				selectedValue = 0;
			}
			return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
		}



		protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
		{
			var ttResult = trialResult as DmccAxCptTaskTrialResult;
			// Feedback gets only correctness, timeout and the timing config; DmccAxCptTaskView
			// ignores these and completes at once.
			var feedbackProperties = new DmccAxCptFeedbackProperties
			{
				isCorrect = ttResult.isCorrect,
				isTimeout = ttResult.timedOut,
				timingConfig = _taskConfig.TimingConfig as DmccAxCptTimingConfig,
			};

			return feedbackProperties;
		}



		/// <summary>
		/// Returns null once the configurator has no item config left, which ends the sequence. The
		/// configurator is updated with the previous trial's output and result before the next item
		/// is read.
		/// </summary>
		protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
		{
			var itemConfiguratorParams = new GeneralTaskItemConfiguratorParams
			{
				trialIndex = (algorithmValue as InfiniteSequenceAlgorithmValue).SequenceIndex,
				trialOutput = TrialOutput,
				trialResult = TrialResult,
			};
			_itemConfigurator.Update(itemConfiguratorParams);

			if (!_itemConfigurator.HasItemConfig)
			{
				return null;
			}

			// The trial must be configured before its views are fetched and wired, because the
			// views come from the configured trial.
			currentTrial.Configure(_itemConfigurator.TaskTrialConfig);

			var responseView = currentTrial.ResponseView() as DmccAxCptResponseView;
			var stimulusView = currentTrial.StimulusView() as DmccAxCptStimulusView;
			var axCptTrial = currentTrial as DmccAxCptTaskTrial;

			// Each view gets its config first, then the other view's handlers, so that during the
			// trial the stimulus view can tell the response view when a response window opens,
			// times out or the probe ends, and the response view can tell the stimulus view to
			// continue.
			responseView.SetConfig(NextResponseViewConfig());
			responseView.OnContinue1 = stimulusView.OnContinue1;
			responseView.OnContinue2 = stimulusView.OnContinue2;

			stimulusView.SetConfig(NextStimulusViewConfig());
			stimulusView.OnResponse1Ready = responseView.OnResponse1Ready;
			stimulusView.OnResponse2Ready = responseView.OnResponse2Ready;
			stimulusView.OnResponse1TimedOut = responseView.OnResponse1TimedOut;
			stimulusView.OnResponse2TimedOut = responseView.OnResponse2TimedOut;
			stimulusView.OnProbePresentDone = responseView.OnProbePresentDone;

			// The trial needs the keyboard config for its mind-wandering question.
			axCptTrial.keyboardInputConfig = _taskConfig.KeyboardConfig;
			return currentTrial;
		}


		protected virtual DmccAxCptStimulusViewConfig NextStimulusViewConfig()
		{
			var config = new DmccAxCptStimulusViewConfig
			{
				taskConfig = _taskConfig,
				itemConfig = _itemConfigurator.StimConfig,
				timingConfig = _taskConfig.TimingConfig as DmccAxCptTimingConfig
			};

			return config;
		}

		protected virtual DmccAxCptResponseViewConfig NextResponseViewConfig()
		{
			var config = new DmccAxCptResponseViewConfig
			{
				taskConfig = _taskConfig,
				itemConfig = _itemConfigurator.ResponseConfig,
				timingConfig = _taskConfig.TimingConfig as DmccAxCptTimingConfig,
				keyboardInputConfig = _taskConfig.KeyboardConfig
			};

			return config;
		}


		/// <summary>
		/// Both loggers share the same start time and log name; stage and scripting info are added
		/// only when the config carries PartLoggingMeta.
		/// </summary>
		protected override void SetupLoggers()
		{
			TrialLogger.startTime = OldEFMatPresentationTime;
			TrialLogger.logName = "DmccAxCpt";


			TaskSummaryLogger.startTime = OldEFMatPresentationTime;
			TaskSummaryLogger.logName = "DmccAxCpt";


			PartLoggingMeta meta = (_taskConfig as ICoreTaskLoggingMetaSource)?.LoggingMeta as PartLoggingMeta;
			if (meta == null)
			{
				// Without meta the stage info, reaction-time flag and scripting context stay at
				// whatever the loggers already held.
				return;
			}

			TrialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
			TrialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
			TaskSummaryLogger.serializedScriptContext = meta.serializedScriptingContext;
		}


		protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
		{
			(TrialLogger as DmccAxCptTrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
			TrialLogger.AddResults(TrialResult, trialOutput);
		}


		protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			(TaskAccumulator as DmccAxCptAccumulator).SetTaskConfig(_taskConfig);
			TaskAccumulator.AddResults(taskTrialResult, trialOutput);
		}


		/// <summary>
		/// The summary is built from the accumulator's output, so every trial must have been added
		/// before this runs.
		/// </summary>
		protected override void FinalizeLoggers()
		{
			TrialLogger.EndTrialLogger();
			TaskSummaryLogger.Finalize(TaskAccumulator.Output());
		}
	}
}
