using System;
using System.Linq;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DmccAxCpt
{
    public class DmccAxCptResponseViewConfig : ITaskViewConfig
    {
        public DmccAxCptTaskConfig taskConfig;
        public DmccAxCptItemConfig itemConfig;
        public DmccAxCptTimingConfig timingConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }

    /// <summary>
    /// The two answer buttons with their labels and key labels, the group that sets their
    /// opacity, and the mind-wandering question that some trials ask after the answer (found by
    /// its name, "mw").
    /// </summary>
    public class DmccAxCptResponseViewElements : CoreResponseViewElements
    {
        public CanvasGroup buttons;
        public Button leftButton;
        public Button rightButton;
        public TMP_Text leftLabel;
        public TMP_Text rightLabel;
        public TMP_Text leftKeyLabel;
        public TMP_Text rightKeyLabel;
        public MindWanderingViewElements mw;
    }

    /// <summary>
    /// Takes the answer to the cue and the answer to the probe with the same two buttons, or their
    /// keys: the left one answers 1 and the right one 2. The buttons take a tap only while the
    /// stimulus view holds a response window open. The answer to the cue lets the stimulus view go
    /// on; the trial's response is done once the probe has been answered, or its window has timed
    /// out, and the probe is gone.
    /// </summary>
    public class DmccAxCptResponseView : GeneralTaskResponseView, IDmccAxCptResponderSource
    {
        private DmccAxCptResponseViewElements _elements => Elements as DmccAxCptResponseViewElements;
        private DmccAxCptResponseViewConfig _config => Config as DmccAxCptResponseViewConfig;
        private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

        private int _window;
        private bool _probeDone;
        private bool _probeWindowClosed;
        private int _firstResponse;
        private int _secondResponse;
        private double _responseStartTime;
        private double _firstResponseTime;
        private double _probeResponseStartTime;
        private double _responseTime;

        /// <summary>
        /// Set by the task to the stimulus view's handlers.
        /// </summary>
        public Action OnContinue1;
        public Action OnContinue2;

        /// <summary>
        /// The stimulus view, presented first, has opened the cue's window by now.
        /// </summary>
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.leftLabel.text = Label(_config.taskConfig.leftButtonText, _config.itemConfig.button1Label);
            _elements.rightLabel.text = Label(_config.taskConfig.rightButtonText, _config.itemConfig.button2Label);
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
        /// The cue is up: the trial's answers begin.
        /// </summary>
        public void OnResponse1Ready()
        {
            _probeDone = false;
            _probeWindowClosed = false;
            _firstResponse = 0;
            _secondResponse = 0;
            _responseStartTime = Epoch.Time;
            OpenWindow(1);
        }

        public void OnResponse2Ready()
        {
            _probeResponseStartTime = Epoch.Time;
            OpenWindow(2);
        }

        public void OnResponse1TimedOut()
        {
            OpenWindow(0);
        }

        public void OnResponse2TimedOut()
        {
            OpenWindow(0);
            _probeWindowClosed = true;
            EndIfDone();
        }

        public void OnProbePresentDone()
        {
            _probeDone = true;
            EndIfDone();
        }

        protected override void TappedButton(int index)
        {
            Debug.Log($"[DmccAxCptResponseView] TappedButton: {index}\n");
            if (_window == 1)
            {
                _firstResponse = index;
                _firstResponseTime = Epoch.Time;
                OpenWindow(0);
                OnContinue1?.Invoke();
            }
            else if (_window == 2)
            {
                _secondResponse = index;
                _selectedButtonNum = index;
                _responseTime = Epoch.Time;
                OpenWindow(0);
                _probeWindowClosed = true;
                OnContinue2?.Invoke();
                EndIfDone();
            }
        }

        /// <summary>
        /// Opens the given response window, or closes the open one with 0.
        /// </summary>
        private void OpenWindow(int window)
        {
            _window = window;
            EnableButtons(window != 0);
        }

        private void EndIfDone()
        {
            if (_probeDone && _probeWindowClosed)
            {
                ResponseDone();
            }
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

        private static string Label(string stageText, string itemLabel)
        {
            return string.IsNullOrEmpty(stageText) ? itemLabel : stageText;
        }

        public double GetFirstResponseTime() => _firstResponseTime;
        public double GetResponseTime() => _responseTime;
        public double GetResponseStartTime() => _responseStartTime;
        public double GetProbeResponseStartTime() => _probeResponseStartTime;
        public int GetFirstResponse() => _firstResponse;
        public int GetSecondResponse() => _secondResponse;
    }
}
