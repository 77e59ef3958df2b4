/*
 * The two choices of a trial, on two buttons (or the stage's keys): the first answers 1 and the
 * second 2. They take an answer once the inter-trial interval is over, and the first answer ends
 * the trial's response. The view is the responder's source of the response's times. What the
 * choices show, the task's part of this class beside its elements says. The build compiles this
 * file into the flanker task too.
 */
using System.Linq;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;

namespace LanneVo
{
    public class LanneVoResponseViewConfig : ITaskViewConfig
    {
        public LanneVoItemConfig itemConfig;
        public LanneVoTimingConfig timingConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }

    public partial class LanneVoResponseView : GeneralTaskResponseView, ILanneVoResponderSource
    {
        private LanneVoResponseViewElements _elements => Elements as LanneVoResponseViewElements;
        private LanneVoResponseViewConfig _config => Config as LanneVoResponseViewConfig;
        private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

        private double _responseStartTime;
        private double _responseTime;

        partial void ShowChoices();

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowChoices();
            _responseStartTime = 0;
            _responseTime = 0;
            EnableButtons(false);
            RunAfterDelay(_config.timingConfig.itiDuration, () =>
            {
                _responseStartTime = Epoch.Time;
                EnableButtons(true);
            }).Forget();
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
            _elements.response1.onClick.AddListener(() => TappedButton(1));
            _elements.response2.onClick.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            _elements.response1.onClick.RemoveAllListeners();
            _elements.response2.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// The key at index n answers n + 1, like the buttons.
        /// </summary>
        protected override void AddKeyboardListeners()
        {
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
            _keyboardInput.AddKeyListener();
        }

        protected override void RemoveKeyboardListeners()
        {
            _keyboardInput?.onKeyDownEvents?.ForEach(keyDown => keyDown.RemoveAllListeners());
        }

        /// <summary>
        /// Only the first answer while the buttons are open counts.
        /// </summary>
        protected override void TappedButton(int index)
        {
            if (!_elements.response1.interactable)
            {
                return;
            }
            _responseTime = Epoch.Time;
            EnableButtons(false);
            base.TappedButton(index);
        }

        private void EnableButtons(bool enable)
        {
            _elements.response1.interactable = enable;
            _elements.response2.interactable = enable;
        }

        public bool IsAStarterExample() => false;
        public double GetResponseTime() => _responseTime;
        public double GetResponseStartTime() => _responseStartTime;
    }
}
