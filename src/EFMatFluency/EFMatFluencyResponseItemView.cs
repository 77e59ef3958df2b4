/*
 * One number-pad button. It shows or hides the button with a numeric label and dims it to signal
 * disabled input. It can also tint the button for a timed feedback period, then restore the
 * previous colour and report back.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyResponseItemView : GeneralTaskView
    {
        private EFMatFluencyResponseItemViewElements _elements => Elements as EFMatFluencyResponseItemViewElements;
        private EFMatFluencyResponseItemViewConfig _config => Config as EFMatFluencyResponseItemViewConfig;
        
        private Action<ITaskView> _feedbackDone;
        
        private Color _buttonColor;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            UpdateView(_config.num, _config.isActive);
            return false;
        }

        protected override bool DoDismiss()
        {
            // Dismiss hides the button object but leaves the container active and the label text
            // as it was.
            UpdateView(_config.num, false);

            return false;
        }

        private void UpdateView(int num, bool isActive)
        {
            _elements.button.gameObject.SetActive(isActive);
            if (!isActive) return;

            _elements.label.text = num.ToString();
        }

        public virtual void ShowEnabledStatus(bool enabled)
        {
            // Disabled buttons are drawn at 30% opacity; this changes only their appearance, not
            // whether taps register.
            _elements.canvasGroup.alpha = enabled ? 1f : 0.3f;
        }

        public virtual void Enable(bool enable)
        {
            ShowEnabledStatus(enable);
            // Turning off the Button component is what actually blocks clicks.
            _elements.button.enabled = enable;
        }
        
        public void PresentFeedback(Color color, float duration, Action<ITaskView> done)
        {
            _feedbackDone = done;
            // The current colour is saved so FeedbackDone can put it back after the delay.
            _buttonColor = _elements.button.image.color;
            _elements.button.image.color = color;

            // Full opacity keeps the tint visible even on a dimmed button.
            _elements.canvasGroup.alpha = 1f;
            
            // wait for feedback
            RunAfterDelay(duration, FeedbackDone);
        }
        
        private void FeedbackDone()
        {
            _elements.button.image.color = _buttonColor;
            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }
    }
}
