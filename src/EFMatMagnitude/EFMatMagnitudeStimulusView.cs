/*
 * Shows the two number stimuli with a divider between them and delegates both their drawing and
 * their trial feedback to a reused item presenter. PreparePresent hands this trial's left and
 * right items to the presenter. DoPresent shows the container, divider and items, and DoDismiss
 * cancels coroutines and hides them. Feedback completion comes back through FeedbackDone, which
 * reports this view to the caller once.
 */
using System;
using TaskPattern;
using EFMat;
using EFMatComparison;
using UnityEngine;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusView : EFMatComparisonStimulusView, ITaskTrialFeedback
    {

        protected EFMatMagnitudeStimulusItemViewPresenter _subviewsPresenter;
        protected Action<ITaskTrialFeedback> _feedbackDone;

        protected EFMatMagnitudeStimulusViewElements _elements =>
            Elements as EFMatMagnitudeStimulusViewElements;

        private EFMatMagnitudeStimulusViewConfig _config =>
            Config as EFMatMagnitudeStimulusViewConfig;

        protected override void PreparePresent()
        {
            // The presenter is created on the first present and reused after that; it takes each
            // trial's items.
            if (_subviewsPresenter is null)
            {
                _subviewsPresenter = new EFMatMagnitudeStimulusItemViewPresenter
                {
                    stimElementsLeft = _elements.stimAViewElements,
                    stimElementsRight = _elements.stimBViewElements
                };
            }
            // The items are copied in on every present, so each trial draws its own pair.
            _subviewsPresenter.stimConfigLeft = _config.stimConfigLeft;
            _subviewsPresenter.stimConfigRight = _config.stimConfigRight;
        }

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowDivider(true);
            _subviewsPresenter.Present();
            return false;
        }

        private void DismissStims()
        {
            ShowSubviews(false);
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            DismissStims();
            ShowDivider(false);
            return false;
        }

        /// <summary>
        /// Goes through the presenter, so a present must already have built the item views.
        /// </summary>
        protected void ShowSubviews(bool show)
        {
            _subviewsPresenter.ShowSubviews(show);
        }

        protected void ShowDivider(bool show)
        {
            _elements.divider.gameObject.SetActive(show);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            // This is a direct cast, so properties of any other type throw InvalidCastException
            // here.
            _subviewsPresenter.PresentTrialFeedback((EFMatComparisonFeedbackProperties)properties, FeedbackDone);
        }

        private void FeedbackDone()
        {
            _feedbackDone?.Invoke(this);
            // Cleared after the call, so a second FeedbackDone does nothing.
            _feedbackDone = null;
        }

    }
}
