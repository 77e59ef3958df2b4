/*
 * Multiple-choice response view for PASAT sums. Buttons are laid out by a presenter, and each one
 * stands for the answer minSum plus its index. Taps and keys both go through TappedButton, which
 * disables the buttons and records the answer before the base class handles the response. On the
 * first trial, marked by previousCueNumber below 0, the buttons are disabled and the answer 8 is
 * sent by itself after 0.5 seconds. Feedback just waits the configured duration, and the responder
 * reads the active button labels and the selected answer.
 */
using System;
using System.Collections.Generic;
using BGC.Audio;
using BGC.Tobii;
using ZENTANOR;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace EFMatPasat
{
    public class EFMatPasatResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IEFMatPasatStimulusViewDelegate
    {
        /// <summary>
        /// Created once and reused across presents; PreparePresent refreshes its buttons, layout
        /// and item config each time.
        /// </summary>
        protected EFMatPasatResponseItemPresenter _buttonsPresenter;

        protected Action<ITaskTrialFeedback> _trialFeedbackDone;

        /// <summary>
        /// Holds the answer value, a sum rather than a button index, which is set in TappedButton
        /// and read by the responder.
        /// </summary>
        int selectedAnswer;

        EFMatPasatResponseViewElements _elements { get { return Elements as EFMatPasatResponseViewElements; } }
        EFMatPasatResponseViewConfig _config { get { return Config as EFMatPasatResponseViewConfig; } }

        /// <summary>
        /// Must run before DoPresent and AddListeners, since both use the presenter it sets up.
        /// </summary>
        protected override void PreparePresent()
        {
            if (_buttonsPresenter == null)
            {
                _buttonsPresenter = new EFMatPasatResponseItemPresenter();
            }

            _buttonsPresenter.buttons = _elements.buttons;
            _buttonsPresenter.layout = _elements.layout;
            _buttonsPresenter.itemConfig = _config.itemConfig;
            _buttonsPresenter.PreparePresent();
        }

        protected override bool DoPresent()
        {
            var ret = base.DoPresent();
            _buttonsPresenter.Present();
            // The buttons are enabled again on every present, because a tap and the first-trial
            // path both leave them disabled.
            EnableButtons(true);

            return ret;
        }

        /// <summary>
        /// Called by the responder once its startup finishes; on any trial but the first it does
        /// nothing.
        /// </summary>
        public override void ResponderFinishedStartup()
        {
            if (!IsFirstTrial()) { return; }
            EnableButtons(false);
            AutoRespondForFirstTrial();
        }

        protected override bool DoDismiss()
        {
            _buttonsPresenter.Dismiss();
            return false;
        }

        /// <summary>
        /// Only the first EnabledCount buttons get a listener. For example, with minSum 5, button 0
        /// answers 5 and button 2 answers 7.
        /// </summary>
        protected override void AddListeners()
        {
            RemoveListeners();

            for (int i = 0; i < _buttonsPresenter.EnabledCount; i++)
            {
                var buttonSum = _config.itemConfig.minSum + i;

                // buttonSum is declared inside the loop, so each lambda keeps its own value.
                _elements.buttons[i].button.onClick.AddListener(() =>
                {
                    TappedButton(buttonSum);
                });
            }
        }

        /// <summary>
        /// Clears every button, not only the enabled ones, so a button beyond this trial's
        /// EnabledCount drops handlers left from an earlier trial.
        /// </summary>
        protected override void RemoveListeners()
        {
            for (int i = 0; i < _elements.buttons.Count; i++)
            {
                _elements.buttons[i].button.onClick.RemoveAllListeners();
            }
        }

        protected override void AddKeyboardListeners()
        {
            RemoveKeyboardListeners();

            // Keys map by position the same way buttons do: key 0 answers minSum, key 1 answers
            // minSum + 1.
            TaskPattern.GeneralTaskResponseKeyboardInput inputObject = _config?.keyboardInputConfig?.keyboardInputObject;
            if (inputObject.keysEnabled)
            {
                inputObject.InitializeKeys();
                // A fresh list is built each time with one event per key, replacing the events
                // from earlier calls.
                inputObject.onKeyDownEvents = new List<UnityEngine.Events.UnityEvent>(inputObject.keys.Count);
                for (int keyIndex = 0; keyIndex < inputObject.keys.Count; ++keyIndex)
                {
                    var emptyEvent = new UnityEngine.Events.UnityEvent();
                    inputObject.onKeyDownEvents.Add(emptyEvent);
                    //choose correct button
                    var keyAnswer = _config.itemConfig.minSum + keyIndex;
                    inputObject.onKeyDownEvents[keyIndex].AddListener(() => TappedButton(keyAnswer));
                }
                inputObject.AddKeyListener();
            }
        }

        protected override void RemoveKeyboardListeners()
        {
            TaskPattern.GeneralTaskResponseKeyboardInput inputObject = _config?.keyboardInputConfig.keyboardInputObject;
            // Clearing runs only once events exist, that is, after AddKeyboardListeners has built
            // them.
            if (inputObject.keysEnabled && inputObject.onKeyDownEvents != null)
            {
                inputObject.InitializeKeys();
                for (int inputNum = 0; inputNum < inputObject.keys.Count; ++inputNum)
                {
                    inputObject.onKeyDownEvents[inputNum].RemoveAllListeners();
                }
            }
        }

        /// <summary>
        /// Sets both the button components and the presenter's visual enabled state.
        /// </summary>
        void EnableButtons(bool enable)
        {
            for (int i = 0; i < _elements.buttons.Count; i++)
            {
                _elements.buttons[i].button.enabled = enable;
            }
            _buttonsPresenter.ShowEnabledStatus(enable);
        }

        /// <summary>
        /// Despite the parameter name, callers pass the answer sum (minSum + i, or 8), so
        /// selectedAnswer holds a sum.
        /// </summary>
        protected override void TappedButton(int index)
        {
            EnableButtons(false);
            selectedAnswer = index;
            base.TappedButton(index);
        }

        public void AutoRespondForFirstTrial()
        {
            RunAfterDelay(0.5f, ContinueFirstTrial);
        }

        private void ContinueFirstTrial()
        {
            // The first trial has no previous number to sum with, so the fixed answer 8 is sent
            // for it.
            TappedButton(8);
        }

        private bool IsFirstTrial()
        {
            return _config.itemConfig.previousCueNumber < 0;
        }

        public virtual void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _trialFeedbackDone = done;
            EFMatPasatFeedbackProperties feedbackProperties = properties as EFMatPasatFeedbackProperties;

            Debug.Log(String.Format("[EFMatPasatResponseView] PresentTrialFeedback: {0}\n", feedbackProperties.duration));

            RunAfterDelay(feedbackProperties.duration, FeedbackDone);
        }

        protected void FeedbackDone()
        {
            _trialFeedbackDone?.Invoke(this);
            _trialFeedbackDone = null;
        }

        /// <summary>
        /// Joins the labels of the active buttons with ", ", so labels 5, 6 and 7 give "5, 6, 7".
        /// The first button in the list gets no leading separator.
        /// </summary>
        public string GetAnswerOptions()
        {
            string answerOptionString = "";
            var firstOption = _elements.buttons.First();
            foreach (var button in _elements.buttons)
            {
                if (button.isActiveAndEnabled)
                {
                    answerOptionString += button == firstOption ? button.label.text : ", " + button.label.text;
                }
            }

            return answerOptionString;
        }

        public int GetSelectedAnswer()
        {
            return selectedAnswer;
        }
    }

    /// <summary>
    /// itemConfig supplies minSum, which sets the button answers, and previousCueNumber, which
    /// marks the first trial.
    /// </summary>
    public class EFMatPasatResponseViewConfig : ITaskViewConfig,ITaskResponseViewKeyboardInputConfig
    {
        public EFMatPasatTimingConfig timingConfig;
        public EFMatPasatItemConfig itemConfig;
        public TaskPattern.GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }

    public class EFMatPasatResponseViewElements : GeneralTaskResponseViewElements
    {
        public List<EFMatPasatResponseItemViewElements> buttons;

        public EFMatPasatResponseItemViewLayout layout;
    }
}
