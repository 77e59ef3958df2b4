using System;
using Cysharp.Threading.Tasks;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace DmccCuedTaskSwitching
{
	public class DmccCuedTaskSwitchingStimulusViewConfig : ITaskViewConfig
	{
		public DmccCuedTaskSwitchingItemConfig itemConfig;
	}

	/// <summary>
	/// The cue ("Attend ...") and the probe, each in its colour.
	/// </summary>
	public class DmccCuedTaskSwitchingStimulusViewElements : CoreStimulusViewElements
	{
		public TMP_Text cue;
		public TMP_Text probe;
	}

	/// <summary>
	/// Runs one trial's presentation: the cue for its duration, the delay, then the probe, which
	/// opens the answer window, until its duration is over or the trial ends with its feedback.
	/// </summary>
	public class DmccCuedTaskSwitchingStimulusView : GeneralTaskView, ITaskTrialFeedback
	{
		private DmccCuedTaskSwitchingStimulusViewElements _elements => Elements as DmccCuedTaskSwitchingStimulusViewElements;
		private DmccCuedTaskSwitchingStimulusViewConfig _config => Config as DmccCuedTaskSwitchingStimulusViewConfig;

		/// <summary>
		/// Counts the presentations, so that one the trial has ended leaves the next alone.
		/// </summary>
		private int _presentation;

		/// <summary>
		/// Set by the task to the response view's handler.
		/// </summary>
		public Action OnProbePresented;

		protected override bool DoPresent()
		{
			_elements.container.gameObject.SetActive(true);
			_elements.cue.text = _config.itemConfig.cue;
			_elements.cue.color = _config.itemConfig.cueColor;
			_elements.probe.text = _config.itemConfig.probe;
			_elements.probe.color = _config.itemConfig.probeColor;
			_elements.probe.gameObject.SetActive(false);
			RunPresentation(++_presentation).Forget();
			return false;
		}

		protected override bool DoDismiss()
		{
			_presentation++;
			_elements.container.gameObject.SetActive(false);
			return false;
		}

		private async UniTaskVoid RunPresentation(int presentation)
		{
			DmccCuedTaskSwitchingTimingConfig timing = _config.itemConfig.timingConfig;
			_elements.cue.gameObject.SetActive(true);
			await UniTask.Delay(TimeSpan.FromSeconds(timing.cueDuration));
			_elements.cue.gameObject.SetActive(false);
			await UniTask.Delay(TimeSpan.FromSeconds(timing.delayDuration));
			if (presentation != _presentation)
			{
				return;
			}

			_elements.probe.gameObject.SetActive(true);
			OnProbePresented?.Invoke();
			double start = Time.timeAsDouble;
			await UniTask.WaitUntil(() => presentation != _presentation || Time.timeAsDouble - start >= timing.probeDuration);
			if (presentation == _presentation)
			{
				_elements.probe.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// The trial is over: the probe goes.
		/// </summary>
		public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
		{
			_presentation++;
			_elements.probe.gameObject.SetActive(false);
			done?.Invoke(this);
		}
	}
}
