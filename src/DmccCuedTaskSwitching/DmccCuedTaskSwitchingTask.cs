/*
 * Runs each cued task-switching trial by overriding CoreTask hooks. Before a trial it waits out
 * the item's inter-trial interval. It then hands the stimulus and response views the item
 * configurator's current item, and the stimulus view tells the response view when the probe is
 * up, which opens the answer buttons. After the trial it scores the answer through the dataset's
 * evaluator, and the result feeds feedback and, through the part beside this one, the trial logger
 * and the accumulator.
 */
using JALVOTIA.Core;
using TaskPattern;
using CoreTP;

namespace DmccCuedTaskSwitching
{
	public partial class DmccCuedTaskSwitchingTask : CoreTask
	{
		/// <summary>
		/// Created on first use and reused by every later pretrial wait.
		/// </summary>
		private CoreTimer _itiTimer;

		private const string LogName = "DmccCuedTaskSwitching";

		protected override void DoPretrial(ITaskTrial trial)
		{
			WaitForITI(trial);
		}

		/// <summary>
		/// The trial runs once the item's inter-trial interval has passed.
		/// </summary>
		private async void WaitForITI(ITaskTrial trial)
		{
			if (_itiTimer == null)
			{
				_itiTimer = new CoreTimer();
			}
			await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDuration);
			PretrialDone(trial);
		}

		/// <summary>
		/// Returns null once the configurator has no item left, which ends the task.
		/// </summary>
		protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
		{
			_itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
			{
				trialIndex = (algorithmValue as InfiniteSequenceAlgorithmValue).SequenceIndex,
				trialOutput = TrialOutput,
				trialResult = TrialResult,
			});
			if (!_itemConfigurator.HasItemConfig)
			{
				return null;
			}

			var stimulusView = currentTrial.StimulusView() as DmccCuedTaskSwitchingStimulusView;
			var responseView = currentTrial.ResponseView() as DmccCuedTaskSwitchingResponseView;
			stimulusView.SetConfig(new DmccCuedTaskSwitchingStimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
			responseView.SetConfig(new DmccCuedTaskSwitchingResponseViewConfig
			{
				taskConfig = _taskConfig,
				itemConfig = _itemConfigurator.ResponseConfig,
				keyboardInputConfig = _taskConfig.KeyboardConfig
			});
			stimulusView.OnProbePresented = responseView.OnProbePresented;
			return currentTrial;
		}

		/// <summary>
		/// A timeout records response 0 and is scored as if 0 were selected.
		/// </summary>
		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			var responseOutput = ResponseOutput(trialOutput);
			var responderOutput = responseOutput.responderOutput as DmccCuedTaskSwitchingResponderOutput;
			int response = responderOutput.timedOut ? 0 : responseOutput.SelectedInt;
			return new DmccCuedTaskSwitchingTaskTrialResult
			{
				presentationTime = EFMatNonITIPresentationTime,
				responseStartTime = responderOutput.responseStartTime,
				responseTime = responderOutput.responseTime,
				response = response,
				isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response),
				timedOut = responderOutput.timedOut
			};
		}

		protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
		{
			var result = trialResult as DmccCuedTaskSwitchingTaskTrialResult;
			return new DmccCuedTaskSwitchingFeedbackProperties
			{
				isCorrect = result.isCorrect,
				isTimeout = result.timedOut,
				timingConfig = _itemConfigurator.StimConfig.timingConfig
			};
		}
	}
}
