/*
 * Shows the two answer buttons for a trial and records when they appear and when one is chosen.
 * DoPresent fills the button labels from the item config and stamps the response start time. A
 * click or mapped key calls TappedButton with index 0 or 1, which stamps the response time before
 * the base view handles the answer. The responder reads both stamps through
 * IDmccSternbergResponderSource. Trial feedback only dims and disables the buttons, then reports
 * completion at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BGC.Audio;
using BGC.Mathematics;
using BGC.Localization;
using BGC.MonoBehaviours;
using BGC.MonoBehaviours.UI;
using BGC.Tween;
using BGC.Utility;
using TaskPattern;
using JALVOTIA.Core;
using Random = UnityEngine.Random;
using JALVOTIA;
using TP = TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergResponseViewConfig : ITaskViewConfig
	{
		public DmccSternbergItemConfig itemConfig;
		public DmccSternbergTimingConfig timingConfig;
		public DmccSternbergTaskConfig taskConfig;
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}


	public class DmccSternbergResponseItemViewElements : GeneralTaskResponseViewElements
	{
		public CanvasGroup canvasGroup;
		public TMP_Text keyboardButtonText;
	}


	public class DmccSternbergResponseView : GeneralTaskResponseView, TaskPattern.ITaskTrialFeedback, IDmccSternbergResponderSource
	{
		protected Action<TP.ITaskTrialFeedback> _trialFeedbackDone;
		private double responseTime;
		private double responseStartTime;
		private DmccSternbergResponseViewElements _elements { get { return Elements as DmccSternbergResponseViewElements; } }
		private DmccSternbergResponseViewConfig _config { get { return Config as DmccSternbergResponseViewConfig; } }


		protected override bool DoPresent()
		{
			_elements.container.gameObject.SetActive(true);
			ShowButtons(true);

			_elements.itemA.buttonLabel.text = _config.itemConfig.button1Label;
			_elements.itemB.buttonLabel.text = _config.itemConfig.button2Label;

			// Stamped as the buttons appear, so the trial log's reaction time is measured from
			// this moment.
			responseStartTime = Epoch.Time;
			return false;
		}


		protected override void AddListeners()
		{
			// Clearing the listeners first stops a repeated call from stacking handlers, which
			// would report one tap several times.
			RemoveListeners();
			_elements.itemA.button.onClick.AddListener(() => { TappedButton(0); });
			_elements.itemB.button.onClick.AddListener(() => { TappedButton(1); });
		}


		protected override void RemoveListeners()
		{
			_elements.itemA.button.onClick.RemoveAllListeners();
			_elements.itemB.button.onClick.RemoveAllListeners();
		}


		private void ShowButtons(bool show)
		{
			// Both containers are shown either way. The flag only changes opacity, button enabling
			// and the key listener, so disabled buttons stay visible but dimmed.
			_elements.itemA.container.gameObject.SetActive(true);
			_elements.itemB.container.gameObject.SetActive(true);

			float opacity = show ? (float)_config.taskConfig.enabledResponseButtonOpacity : (float)_config.taskConfig.disabledResponseButtonOpacity;
			_elements.itemA.canvasGroup.alpha = opacity;
			_elements.itemB.canvasGroup.alpha = opacity;

			_elements.itemA.button.enabled = show;
			_elements.itemB.button.enabled = show;

			ToggleKeyboardInput(show);
		}


		private void ToggleKeyboardInput(bool toggle)
		{
			// Looks up the key listener object by name and switches it only if that object exists
			// in the scene.
			if (GameObject.Find(_config?.keyboardInputConfig?.keyboardInputObject.keyListenerObjectName))
			{
				GameObject.Find(_config?.keyboardInputConfig?.keyboardInputObject.keyListenerObjectName)
					.GetComponent<NewGeneralTaskResponseKeyboardInput>().keyListenerEnabled = toggle;
			}
		}


		protected override void AddKeyboardListeners()
		{
			RemoveKeyboardListeners();

			NewGeneralTaskResponseKeyboardInput keyboardInput = _config?.keyboardInputConfig?.keyboardInputObject;
			if (keyboardInput != null && keyboardInput.keysEnabled)
			{
				keyboardInput.InitializeKeys();

				keyboardInput.onKeyDownEvents = new System.Collections.Generic.List<UnityEngine.Events.UnityEvent>(keyboardInput.keys.Count);
				for (int i = 0; i < keyboardInput.keys.Count; i++)
				{
					// Copying the loop index gives each listener its own value, so key i reports
					// as button i. The first two keys therefore match buttons A and B.
					int keyIndex = i;
					keyboardInput.onKeyDownEvents.Add(new UnityEngine.Events.UnityEvent());
					keyboardInput.onKeyDownEvents[i].AddListener(() => { TappedButton(keyIndex); });
				}

				if (_config.keyboardInputConfig.keyLabelsEnabled)
				{
					// The labels read keys 0 and 1, so at least two keys must be configured when
					// labels are enabled.
					_elements.itemA.keyboardButtonText.text = keyboardInput.KeyToString(keyboardInput.keys[0].ToString());
					_elements.itemB.keyboardButtonText.text = keyboardInput.KeyToString(keyboardInput.keys[1].ToString());
				}

				keyboardInput.AddKeyListener();
			}
		}


		protected override void RemoveKeyboardListeners()
		{
			NewGeneralTaskResponseKeyboardInput keyboardInput = _config?.keyboardInputConfig?.keyboardInputObject;
			if (keyboardInput != null && keyboardInput.keysEnabled && keyboardInput.onKeyDownEvents != null)
			{
				for (int i = 0; i < keyboardInput.keys.Count; i++)
				{
					keyboardInput.onKeyDownEvents[i].RemoveAllListeners();
				}
			}
		}


		protected override void TappedButton(int index)
		{
			Debug.Log(string.Format("[DmccSternbergResponseView] TappedButton: {0}\n", index));
			// The time is stamped before the base handler runs, so it is already set when the
			// responder builds its output.
			responseTime = Epoch.Time;
			base.TappedButton(index);
		}


		public double GetResponseTime()
		{
			return responseTime;
		}


		public double GetResponseStartTime()
		{
			return responseStartTime;
		}


		public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<TP.ITaskTrialFeedback> done)
		{
			_trialFeedbackDone = done;
			ShowButtons(false);
			// Feedback completes immediately. The callback is cleared after its single use so it
			// cannot fire twice.
			PresentTrialFeedbackDone();
		}


		private void PresentTrialFeedbackDone()
		{
			_trialFeedbackDone?.Invoke(this);
			_trialFeedbackDone = null;
		}
	}


	public class DmccSternbergResponseViewElements : CoreResponseViewElements
	{
		public DmccSternbergResponseItemViewElements itemA;
		public DmccSternbergResponseItemViewElements itemB;


		/// <summary>
		/// Both buttons start hidden until the first DoPresent shows them.
		/// </summary>
		private void Start()
		{
			itemA.container.gameObject.SetActive(false);
			itemB.container.gameObject.SetActive(false);
		}
	}

	public class DmccSternbergStimulusItemViewElements : CoreStimulusViewElements
	{
		public TMP_Text label;
	}
}
