/*
 * The choices of a trial, one button each, labelled with the choice's name and showing its
 * picture; the buttons past the trial's choices are hidden. They take a tap while the response
 * sequence shows them, and a tap answers the trial's response step with the choice's name.
 * After the trial, the feedback that the stage's settings ask for shows for the feedback time.
 * The build compiles this file into the match-to-sample task too, renamed.
 */
using System;
using System.Collections.Generic;
using CoreSequence;
using NewMuri;
using NewMuri.Core;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace Chegss
{
    public class ChegssFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public ChegssTimingConfig timingConfig;
    }

    public class ChegssResponseViewConfig : ITaskViewConfig
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;
        public NewMuri.Core.GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
        public float enabledButtonAlpha;
        public float disabledButtonAlpha;
        public MuriFeedbackSettings feedbackSettings;
        public bool useFeedbackContinueButton;
        public bool useSubmitButton;
        public string submitButtonText;
        public bool enableSkip;
        public string skipKey;
        public ISimpleStimulusResponseResponseOptions responseOptions;
    }

    public class ChegssResponseViewElements : CoreResponseViewElements
    {
        public List<GeneralTaskResponseViewElements> responses;
        public TMP_Text feedback;
    }

    public class ChegssResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private ChegssResponseViewElements _elements => Elements as ChegssResponseViewElements;
        private ChegssResponseViewConfig _config => Config as ChegssResponseViewConfig;
        private ISequenceResponseHandle<string> _responseHandle;

        protected override bool DoPresent()
        {
            List<string> choices = _config.itemConfig.trialConfig.choices;
            _elements.container.gameObject.SetActive(true);
            _elements.feedback.gameObject.SetActive(false);
            for (int i = 0; i < _elements.responses.Count; i++)
            {
                _elements.responses[i].container.gameObject.SetActive(i < choices.Count);
                if (i < choices.Count)
                {
                    _elements.responses[i].buttonLabel.text = choices[i];
                    _elements.responses[i].button.image.sprite = _config.itemConfig.choices[i];
                }
            }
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

        public override void ShowElement(string key, object content = null)
        {
            EnableButtons(true);
        }

        public override void HideElement(string key)
        {
            EnableButtons(false);
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _responseHandle = responseHandle as ISequenceResponseHandle<string>;
        }

        protected override void TappedButton(int index)
        {
            _responseHandle?.Respond(_config.itemConfig.trialConfig.choices[index]);
            _responseHandle = null;
            EnableButtons(false);
        }

        /// <summary>
        /// "Correct" or "Incorrect" for the feedback time, where the stage's feedback settings
        /// show it for this outcome.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            ChegssFeedbackProperties feedback = (ChegssFeedbackProperties)properties;
            if (_config.feedbackSettings == null || !_config.feedbackSettings.ShouldShowFeedback(feedback.isCorrect))
            {
                done?.Invoke(this);
                return;
            }
            _elements.feedback.text = feedback.isCorrect ? "Correct" : "Incorrect";
            _elements.feedback.gameObject.SetActive(true);
            RunAfterDelay(feedback.timingConfig.feedbackDuration, () =>
            {
                _elements.feedback.gameObject.SetActive(false);
                done?.Invoke(this);
            }).Forget();
        }

        /// <summary>
        /// The buttons take taps only while enabled, and show the stage's opacity for it.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            foreach (GeneralTaskResponseViewElements response in _elements.responses)
            {
                response.button.interactable = enable;
                response.button.image.color = new Color(1f, 1f, 1f, enable ? _config.enabledButtonAlpha : _config.disabledButtonAlpha);
            }
        }
    }
}
