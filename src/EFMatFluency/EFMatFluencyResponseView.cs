/*
 * Number-pad response view. Digit buttons append to a typed answer, a delete button removes the
 * last digit, and a go button submits the parsed number to the sequence's response handle.
 * PreparePresent builds or rebinds the subviews. DoPresent clears the answer and keeps every
 * button disabled until the sequence shows the "resp" element. Taps arrive either from UI
 * listeners or from scripted sequence events, and both call the same methods. After a response,
 * PresentTrialFeedback waits the configured duration before reporting completion.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using Deb = BGC.Debugging.Logger;

using UnityEngine.Events;
using System.Dynamic;
using DG.Tweening;

namespace EFMatFluency
{
    public class EFMatFluencyResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private EFMatFluencyResponseViewElements _elements => Elements as EFMatFluencyResponseViewElements;
        private EFMatFluencyResponseViewConfig _config => Config as EFMatFluencyResponseViewConfig;

        protected EFMatFluencyResponseItemPresenter _buttonsPresenter;
        
        private EFMatFluencyResponseInputView _inputLabelView;
        private EFMatFluencyResponseItemView _deleteButtonView;
        private EFMatFluencyResponseItemView _submitButtonView;

        /// <summary>
        /// Completion callback for the feedback in progress; it is cleared after it runs, so it
        /// fires at most once.
        /// </summary>
        protected Action<ITaskTrialFeedback> _trialFeedbackDone;
        
        
        protected override void PreparePresent()
        {
            // Subviews are created on the first prepare and kept across presentations; only their
            // element and config bindings are refreshed each time.
            if (_buttonsPresenter == null)
            {
                _buttonsPresenter = new EFMatFluencyResponseItemPresenter();
            }
            _buttonsPresenter.buttons = _elements.numberButtons;
            _buttonsPresenter.itemConfig = _config.itemConfig;
            _buttonsPresenter.PreparePresent();

            if (_inputLabelView == null)
            {
                _inputLabelView = new EFMatFluencyResponseInputView();
            }
            
            _inputLabelView.SetElements(_elements.numberAnswer);

            if (_deleteButtonView == null)
            {
                _deleteButtonView = new EFMatFluencyResponseItemView();
            }
            _deleteButtonView.SetElements(_elements.deleteButton);
            
            if (_submitButtonView == null)
            {
                _submitButtonView = new EFMatFluencyResponseItemView();
            }
            
            _submitButtonView.SetElements(_elements.goButton);
        }
        
        protected override bool DoPresent()
        {
            bool presentTakesTime = base.DoPresent();
            _elements.container.gameObject.SetActive(true);
            _buttonsPresenter.Present();
            // The answer starts empty on every presentation, so delete and submit stay unavailable
            // until a digit is typed.
            _inputLabelView.LabelText = "";

            // Input stays locked until the sequence shows "resp" through ShowElement.
            EnableButtons(false);

            // The handle from a previous trial is dropped, and a new one arrives through
            // OnSequenceResponseNeeded.
            responseHandle = null;
            return presentTakesTime; // true if present does take time
        }

        protected override bool DoDismiss()
        {
            _buttonsPresenter.Dismiss();
            _elements.container.gameObject.SetActive(false);
            
            return false; // true if dismiss does take time
        }
        
        protected override void AddListeners()
        {
            // Clearing first keeps a repeated AddListeners call from registering each handler
            // twice; RemoveAllListeners only drops listeners added from script.
            RemoveListeners();
            for (int n = 0; n < _elements.numberButtons.Count; n++)
            {
                // A per-iteration copy is captured so each lambda passes its own index; capturing
                // n directly would give every button the final loop count.
                int btnIndex = n;
                // A button's list index is the digit it appends, which matches the label the
                // presenter writes on that button.
                _elements.numberButtons[n].button.onClick.AddListener(() => TappedButton(btnIndex));
            }
            
            _elements.deleteButton.button.onClick.AddListener(() => RemoveLastDigit());
            _elements.goButton.button.onClick.AddListener(() => TappedSubmit());
        }

        protected override void RemoveListeners()
        {
            for (int n = 0; n < _elements.numberButtons.Count; n++)
            {
                _elements.numberButtons[n].button.onClick.RemoveAllListeners();
            }
            
            _elements.deleteButton.button.onClick.RemoveAllListeners();
            _elements.goButton.button.onClick.RemoveAllListeners();
        }
        
        private void EnableButtons(bool enable)
        {
            for (int n = 0; n < _elements.numberButtons.Count; n++)
            {
                // Disabling the Button component makes digit taps ignored, while the dimmed look
                // comes from ShowEnabledStatus.
                _elements.numberButtons[n].button.enabled = enable;
            }

            _buttonsPresenter.ShowEnabledStatus(enable);
            // Delete and submit are always switched off first and, when enabling, are turned back
            // on only as far as the current answer allows.
            _deleteButtonView.Enable(false);
            _submitButtonView.Enable(false);
            
            if (enable)
            {
                UpdateActionButtons();
            }
        }

        protected override void TappedButton(int index)
        {
            AddDigit(index);
        }

        private void Submit(int val)
        {
            // Locking the pad first stops later taps from changing or resubmitting the answer
            // after it has been sent.
            EnableButtons(false);
            responseHandle.Respond(val);
        }
        
        private void AddDigit(int digit)
        {
            _inputLabelView.AddDigit(digit);
            UpdateActionButtons();
        }
        
        private void RemoveLastDigit()
        {
            _inputLabelView.RemoveLastDigit();
            UpdateActionButtons();
        }

        private void TappedSubmit()
        {
            // Leading zeros are accepted, so "07" submits 7. Text that fails to parse, including
            // an empty answer or one too long for an int, submits -1.
            int num = Int32.TryParse(_inputLabelView.LabelText, out num) ? num : -1;
            Submit(num);
        }
        
        private void UpdateActionButtons()
        {
            // Runs after every change to the answer so the action buttons follow its length.
            _deleteButtonView.Enable(CanDelete());
            _submitButtonView.Enable(CanSubmit());
        }

        private bool CanDelete()
        {
            // Can delete only if there is at least one number
            return _inputLabelView.LabelLength > 0;
        }
        
        private bool CanSubmit()
        {
            // Submission needs at least one digit; the value of the answer is not checked here.
            return _inputLabelView.LabelLength > 0;
        }

        public virtual void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // The callback is kept so FeedbackDone can run it after the delay.
            _trialFeedbackDone = done;
            var props = properties as EFMatFluencyFeedbackProperties;
            Debug.Log($"[EFMatFluencyResponseView] PresentTrialFeedback: {props.duration}\n");
            // In this view, feedback is only a wait of props.duration before completion is
            // reported.
            RunAfterDelay(props.duration, FeedbackDone);
        }

        protected void FeedbackDone()
        {
            // Clearing after the call makes any later call do nothing until the next feedback
            // starts.
            _trialFeedbackDone?.Invoke(this);
            _trialFeedbackDone = null;
        }

        /// <summary>
        /// Builds a comma-separated list of the labels on active number buttons, for example "0, 1,
        /// 2" for three buttons; only the first button is written without a leading comma.
        /// </summary>
        public string GetAnswerOptions()
        {
            string answerChoices = "";
            
            EFMatFluencyResponseItemViewElements firstButton = _elements.numberButtons.First();
            EFMatFluencyResponseItemViewElements lastButton = _elements.numberButtons.Last();
            
            foreach (EFMatFluencyResponseItemViewElements element in _elements.numberButtons)
            {
                if(element.isActiveAndEnabled)
                {
                    answerChoices += element.Equals(firstButton) ? element.label.text : ", " + element.label.text;
                }
                
            }
            

            return answerChoices;
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "resp")
            {
                // Showing "resp" is what unlocks the pad, and any other key is ignored.
                EnableButtons(true);
            }
            
        }

        public override void HideElement(string key)
        {
            if (key == "resp")
            {
                EnableButtons(false);
            }
        }
        
        public override void HandleSequenceEvent(ISequenceEvent e)
        {
            // The event id is split into a name and an index, and for "tap" the index is the
            // digit. Scripted taps call the handlers directly and are not blocked by disabled
            // buttons, so a "tapGo" on an empty answer submits -1.
            ParseSequentialId(e.Id, out string id, out int index);

            switch (id)
            {
                case "tapDel":
                    RemoveLastDigit();
                    break;
                
                case "tapGo":
                    TappedSubmit();
                    break;
                
                case "tap":
                    TappedButton(index);
                    break;

                default:
                    break;
            }
        }

        private ISequenceResponseHandle<int> responseHandle;
        
        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            // The cast requires the sequence to ask for an int response; a handle of another type
            // throws InvalidCastException. Every request replaces the stored handle, whatever its
            // key.
            this.responseHandle = (ISequenceResponseHandle<int>) responseHandle;
        }
    }    

}
