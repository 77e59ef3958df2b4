using System;
using System.Collections.Generic;
using BGC.Utility;
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace DmccStroop
{
    public class DmccStroopResponseViewConfig : ITaskViewConfig
    {
        public DmccStroopDatasetItem trial;
    }

    /// <summary>
    /// The colour buttons, in order, each with its container and label.
    /// </summary>
    public class DmccStroopResponseViewElements : CoreResponseViewElements
    {
        public List<GeneralTaskResponseViewElements> responses;
    }

    /// <summary>
    /// Shows a button for each of the trial's response colours, in that colour and labelled with
    /// its name; the button at index i answers i, whose colour GetResponseColorString gives. The
    /// buttons come with the word and go with the trial's feedback, after the answer or the
    /// timeout, so they take one answer a trial. Times are Epoch times.
    /// </summary>
    public class DmccStroopResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccStroopResponderSource
    {
        private DmccStroopResponseViewElements _elements => Elements as DmccStroopResponseViewElements;
        private DmccStroopResponseViewConfig _config => Config as DmccStroopResponseViewConfig;
        private double _responseStartTime;
        private double _responseTime;

        protected override bool DoPresent()
        {
            List<ResponseItem> colors = _config.trial.responseElements;
            _elements.container.gameObject.SetActive(true);
            for (int i = 0; i < _elements.responses.Count; i++)
            {
                _elements.responses[i].container.gameObject.SetActive(i < colors.Count);
                if (i < colors.Count)
                {
                    _elements.responses[i].buttonLabel.text = colors[i].Element.Label;
                    _elements.responses[i].button.image.color = colors[i].Element.Color;
                }
            }
            _responseTime = 0;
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
            for (int i = 0; i < _elements.responses.Count; i++)
            {
                int index = i;
                _elements.responses[i].button.onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.responses.ForEach(response => response.button.onClick.RemoveAllListeners());
        }

        /// <summary>
        /// The responder waits for the answer from now.
        /// </summary>
        public override void ResponderFinishedStartup()
        {
            _responseStartTime = Epoch.Time;
        }

        protected override void TappedButton(int index)
        {
            Debug.Log($"[DmccStroopResponseView] TappedButton: {index}");
            _responseTime = Epoch.Time;
            base.TappedButton(index);
        }

        public string GetResponseColorString(int index)
        {
            return _config.trial.responseElements[index].Value;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _elements.container.gameObject.SetActive(false);
            done?.Invoke(this);
        }

        public double GetResponseTime() => _responseTime;
        public double GetResponseStartTime() => _responseStartTime;
    }
}
