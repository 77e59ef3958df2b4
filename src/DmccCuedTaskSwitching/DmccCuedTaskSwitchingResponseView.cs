using System;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DmccCuedTaskSwitching
{
	public partial class DmccCuedTaskSwitchingResponseViewConfig : ITaskViewConfig
	{
		public DmccCuedTaskSwitchingItemConfig itemConfig;
	}

	/// <summary>
	/// The two answer buttons with their labels; their key labels and the group that sets their
	/// opacity are in the keys part.
	/// </summary>
	public partial class DmccCuedTaskSwitchingResponseViewElements : CoreResponseViewElements
	{
		public Button leftButton;
		public Button rightButton;
		public TMP_Text leftLabel;
		public TMP_Text rightLabel;
	}

	/// <summary>
	/// Takes the answer to the probe with two buttons, or their keys: the left one (VOWEL/EVEN)
	/// answers 1 and the right one (CONSONANT/ODD) 2. The buttons take a tap from the probe's
	/// onset until the answer or the timeout; the feedback keeps them closed for its duration.
	/// </summary>
	public partial class DmccCuedTaskSwitchingResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccCuedTaskSwitchingResponderSource
	{
		private DmccCuedTaskSwitchingResponseViewElements _elements => Elements as DmccCuedTaskSwitchingResponseViewElements;
		private DmccCuedTaskSwitchingResponseViewConfig _config => Config as DmccCuedTaskSwitchingResponseViewConfig;
		private double _responseStartTime;
		private double _responseTime;

		partial void OnButtonsEnabled(bool enable);

		protected override bool DoPresent()
		{
			_elements.container.gameObject.SetActive(true);
			_elements.leftLabel.text = _config.itemConfig.button1Label;
			_elements.rightLabel.text = _config.itemConfig.button2Label;
			EnableButtons(false);
			return false;
		}

		protected override bool DoDismiss()
		{
			_elements.container.gameObject.SetActive(false);
			return false;
		}

		protected override void AddListeners()
		{
			RemoveListeners();
			_elements.leftButton.onClick.AddListener(() => TappedButton(1));
			_elements.rightButton.onClick.AddListener(() => TappedButton(2));
		}

		protected override void RemoveListeners()
		{
			_elements.leftButton.onClick.RemoveAllListeners();
			_elements.rightButton.onClick.RemoveAllListeners();
		}

		/// <summary>
		/// The probe is up: the answer window opens.
		/// </summary>
		public void OnProbePresented()
		{
			_responseStartTime = Epoch.Time;
			EnableButtons(true);
		}

		protected override void TappedButton(int index)
		{
			Debug.Log($"[DmccCuedTaskSwitchingResponseView] TappedButton: {index}\n");
			_responseTime = Epoch.Time;
			EnableButtons(false);
			base.TappedButton(index);
		}

		public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
		{
			EnableButtons(false);
			float duration = (properties as DmccCuedTaskSwitchingFeedbackProperties).timingConfig.feedbackDuration;
			RunAfterDelay(duration, () => done?.Invoke(this)).Forget();
		}

		private void EnableButtons(bool enable)
		{
			_elements.leftButton.interactable = enable;
			_elements.rightButton.interactable = enable;
			OnButtonsEnabled(enable);
		}

		public double GetResponseTime() => _responseTime;
		public double GetResponseStartTime() => _responseStartTime;
	}
}
