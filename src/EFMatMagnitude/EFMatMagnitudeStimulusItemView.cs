/*
 * Draws one number stimulus, either as a whole number with a size-scaled label or as a stacked
 * fraction, and runs that stimulus's outline feedback. Present shows one of the two layouts,
 * chosen by the config's problem type. ShowFeedback picks the outline treatment and waits.
 * FeedbackDone then restores the normal outline color, hides the outline and calls the stored
 * callback.
 */
using System;
using UnityEngine;
using TaskPattern;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusItemView : GeneralTaskView
    {
        
        /// <summary>
        /// The label's size at size index 0; each index up adds half of it.
        /// </summary>
        private const float DefaultFontSize = 36f;

        /// <summary>
        /// Callback kept between ShowFeedback and the delayed FeedbackDone; it is not cleared after
        /// the call.
        /// </summary>
        protected Action _feedbackDone;

        protected EFMatMagnitudeStimulusItemViewElements _elements => Elements as EFMatMagnitudeStimulusItemViewElements;
        protected EFMatMagnitudeStimulusItemViewConfig _config => Config as EFMatMagnitudeStimulusItemViewConfig;
        
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowNumber();
            return false;
        }
        
        private void ShowNumber()
        {
            // Both layouts are hidden first, so a view reused across trials never shows the
            // previous trial's layout.
            _elements.label.gameObject.SetActive(false);
            _elements.fractionViewElements.container.gameObject.SetActive(false);

            // Only the four listed fraction types use the split layout; any other string,
            // including an unknown one, falls through to the whole-number label.
            switch (_config.itemConfig.problemType)
            {
                case "fractions":
                case "fractions1":
                case "fractions2":
                case "fractions3":
                    ShowFraction();
                    break;
                default:
                    ShowWholeNumber();
                    break;
            }
        }
        
        private void ShowWholeNumber()
        {
            _elements.label.gameObject.SetActive(true);
            _elements.label.text = _config.itemConfig.numString;
            // Example: size 2 gives 36 × (1 + 1) = 72, and size 1 gives 54.
            _elements.label.fontSize = DefaultFontSize * (1f + 0.5f * _config.itemConfig.size);
        }
        
        private void ShowFraction()
        {
            // numString must contain '/', as in "3/4" → numerator "3", denominator "4". Without
            // it, fractionParts[1] throws.
            var fractionParts = _config.itemConfig.numString.Split('/');
            _elements.fractionViewElements.container.gameObject.SetActive(true);
            _elements.fractionViewElements.numerator.text = fractionParts[0];
            _elements.fractionViewElements.denomiator.text = fractionParts[1];
        }
        
        public void Show(bool show)
        {
            _elements.container.gameObject.SetActive(show);
        }

        public virtual void ShowFeedback(float duration, Action done, bool timedOut, bool useSubmit)
        {
            _feedbackDone = done;

            // A timeout outlines in the timeout color for the duration, and a submit-mode answer
            // shows no outline and finishes with zero delay. Any other answer shows the normal
            // outline for the duration.
            if (timedOut)
            {
                _elements.outline.gameObject.SetActive(true);
                TimeoutOutlineColor();
                RunAfterDelay(duration, FeedbackDone);
            }
            
            else if (useSubmit)
            {
                RunAfterDelay(0.0f, FeedbackDone);
            }
            else
            {
                _elements.outline.gameObject.SetActive(true);
                RunAfterDelay(duration, FeedbackDone);
            }
        }

        protected virtual void DismissFeedback()
        {
            _elements.outline.gameObject.SetActive(false);
        }
        
        private void FeedbackDone()
        {
            // The color is reset before hiding, so the next feedback starts from the normal
            // outline color even after a timeout.
            ResetOutlineColor();
            DismissFeedback();
            _feedbackDone?.Invoke();
        }
        
        private void TimeoutOutlineColor()
        {
            _elements.outline.color = _elements.timeoutOutlineColor;
        }
        
        private void ResetOutlineColor()
        {
            _elements.outline.color = _elements.outlineColor;
        }
        
    }
}
