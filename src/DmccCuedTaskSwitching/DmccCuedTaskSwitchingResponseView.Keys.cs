/*
 * The keys part of the cued task switching's response view, which its new twin's view shares:
 * the stage's keys answer as the buttons do, their labels show the keys, and the buttons take
 * the stage's opacities, open and closed.
 */
using System.Linq;
using JALVOTIA.Core;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace DmccCuedTaskSwitching
{
	public partial class DmccCuedTaskSwitchingResponseViewConfig
	{
		public DmccCuedTaskSwitchingTaskConfig taskConfig;
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}

	public partial class DmccCuedTaskSwitchingResponseViewElements
	{
		public CanvasGroup buttons;
		public TMP_Text leftKeyLabel;
		public TMP_Text rightKeyLabel;
	}

	public partial class DmccCuedTaskSwitchingResponseView
	{
		private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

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

		partial void OnButtonsEnabled(bool enable)
		{
			_elements.buttons.alpha = (float)(enable ? _config.taskConfig.enabledResponseButtonOpacity : _config.taskConfig.disabledResponseButtonOpacity);
			GameObject listener = _keyboardInput == null ? null : GameObject.Find(_keyboardInput.keyListenerObjectName);
			if (listener != null)
			{
				listener.GetComponent<NewGeneralTaskResponseKeyboardInput>().keyListenerEnabled = enable;
			}
		}
	}
}
