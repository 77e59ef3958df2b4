using System;
using System.Linq;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DmccCuedTaskSwitching
{
	public class DmccCuedTaskSwitchingResponseViewConfig : ITaskViewConfig
	{
		public DmccCuedTaskSwitchingTaskConfig taskConfig;
		public DmccCuedTaskSwitchingItemConfig itemConfig;
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}

	/// <summary>
	/// The two answer buttons with their labels and key labels, and the group that sets their
	/// opacity.
	/// </summary>
	public class DmccCuedTaskSwitchingResponseViewElements : CoreResponseViewElements
	{
		public CanvasGroup buttons;
		public Button leftButton;
		public Button rightButton;
		public TMP_Text leftLabel;
		public TMP_Text rightLabel;
		public TMP_Text leftKeyLabel;
		public TMP_Text rightKeyLabel;
	}

	/// <summary>
	/// Takes the answer to the probe with two buttons, or their keys: the left one (VOWEL/EVEN)
	/// answers 1 and the right one (CONSONANT/ODD) 2. The buttons take a tap from the probe's
	/// onset until the answer or the timeout; the feedback keeps them closed for its duration.
	/// </summary>
	public class DmccCuedTaskSwitchingResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccCuedTaskSwitchingResponderSource
	{
		private DmccCuedTaskSwitchingResponseViewElements _elements => Elements as DmccCuedTaskSwitchingResponseViewElements;
		private DmccCuedTaskSwitchingResponseViewConfig _config => Config as DmccCuedTaskSwitchingResponseViewConfig;
		private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

		private double _responseStartTime;
		private double _responseTime;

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
		/// The key at index n answers n + 1, like the buttons.
		/// </summary>
		protected override void AddKeyboardListeners()
		{
			RemoveKeyboardListeners();
			if (_keyboardInput == null || !_keyboardInput.keysEnabled)
			{
				return;
			}
			_keyboardInput.InitializeKeys();
			_keyboardInput.onKeyDownEvents = _keyboardInput.keys.Select((key, i) =>
			{
				UnityEvent keyDown = new UnityEvent();
				keyDown.AddListener(() => TappedButton(i + 1));
				return keyDown;
			}).ToList();
			if (_config.keyboardInputConfig.keyLabelsEnabled)
			{
				_elements.leftKeyLabel.text = _keyboardInput.KeyToString(_keyboardInput.keys[0].ToString());
				_elements.rightKeyLabel.text = _keyboardInput.KeyToString(_keyboardInput.keys[1].ToString());
			}
			_keyboardInput.AddKeyListener();
		}

		protected override void RemoveKeyboardListeners()
		{
			_keyboardInput?.onKeyDownEvents?.ForEach(keyDown => keyDown.RemoveAllListeners());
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
			_elements.buttons.alpha = (float)(enable ? _config.taskConfig.enabledResponseButtonOpacity : _config.taskConfig.disabledResponseButtonOpacity);
			_elements.leftButton.interactable = enable;
			_elements.rightButton.interactable = enable;
			GameObject listener = _keyboardInput == null ? null : GameObject.Find(_keyboardInput.keyListenerObjectName);
			if (listener != null)
			{
				listener.GetComponent<NewGeneralTaskResponseKeyboardInput>().keyListenerEnabled = enable;
			}
		}

		public double GetResponseTime() => _responseTime;
		public double GetResponseStartTime() => _responseStartTime;
	}
}
