/*
 * A trial's response items, as buttons response1, response2, ... that answer 1, 2, ...: each, an
 * image with its label, shows from its timing's delay after the inter-trial interval, and the
 * first answer ends the response. Unanswered by the end of the last item's time, the response
 * ends timed out. The view is the responder's source of the response's times. The build compiles
 * this file into the new task too.
 */
using System.Collections.Generic;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace SelneZo
{
    public class SelneZoResponseViewConfig : ITaskViewConfig
    {
        public SelneZoItemConfig itemConfig;
        public SelneZoTimingConfig timingConfig;
        public ITaskResponseViewKeyboardInputConfig keyboardInputConfig;
    }

    public class SelneZoResponseViewElements : CoreResponseViewElements { }

    public class SelneZoResponseView : GeneralTaskResponseView
    {
        private SelneZoResponseViewElements _elements => Elements as SelneZoResponseViewElements;
        private SelneZoResponseViewConfig _config => Config as SelneZoResponseViewConfig;
        private readonly List<Button> _buttons = new List<Button>();

        /// <summary>
        /// Counts the presentations, so that a delay begun for an earlier trial does nothing.
        /// </summary>
        private int _presented;

        public double ResponseStartTime { get; private set; }
        public double ResponseTime { get; private set; }
        public bool TimedOut { get; private set; }

        protected override bool DoPresent()
        {
            int presented = ++_presented;
            _elements.container.gameObject.SetActive(true);
            SelneZoStimulusView.Clear(_elements.container);
            _buttons.Clear();
            ResponseStartTime = 0;
            ResponseTime = 0;
            TimedOut = false;
            float iti = _config.itemConfig.timingConfig.itiDuration;
            float end = 0;
            foreach (ResponseConfig response in _config.itemConfig.responseConfigs)
            {
                int index = _buttons.Count + 1;
                Button button = SelneZoStimulusView.AddImage("response" + index, response.sprite, _elements.container).gameObject.AddComponent<Button>();
                SelneZoStimulusView.AddLabel("label", response.label, Color.white, button.transform);
                button.onClick.AddListener(() => TappedButton(index));
                button.gameObject.SetActive(false);
                _buttons.Add(button);
                RunAfterDelay(iti + response.timing.delay, () => Open(presented, button)).Forget();
                end = Mathf.Max(end, response.timing.delay + response.timing.duration);
            }
            RunAfterDelay(iti + end, () =>
            {
                if (presented == _presented && ResponseTime == 0)
                {
                    TimedOut = true;
                    Close();
                    ResponseDone();
                }
            }).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            _presented++;
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void RemoveListeners()
        {
            _buttons.ForEach(button => button.onClick.RemoveAllListeners());
        }

        private void Open(int presented, Button button)
        {
            if (presented != _presented || ResponseTime != 0 || TimedOut)
            {
                return;
            }
            if (ResponseStartTime == 0)
            {
                ResponseStartTime = Epoch.Time;
            }
            button.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only the first answer counts.
        /// </summary>
        protected override void TappedButton(int index)
        {
            if (ResponseTime != 0 || TimedOut)
            {
                return;
            }
            ResponseTime = Epoch.Time;
            Close();
            base.TappedButton(index);
        }

        private void Close()
        {
            _buttons.ForEach(button => button.interactable = false);
        }
    }
}
