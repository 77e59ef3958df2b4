/*
 * Adds practice feedback to the stimulus view by passing the feedback properties to a presenter,
 * which reports completion through FeedbackDone. If the properties are not
 * CoreSpanFeedbackProperties, feedback completes at once without showing anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using TaskPattern;
using TaskPattern.CommonTasks;

namespace CoreSpan
{
    public class CoreSpanPracticeStimulusView : CoreSpanStimulusView, ITaskTrialFeedback
    {
        private Action<ITaskTrialFeedback> _feedbackDone;

        private CoreSpanStimulusViewFeedbackPresenter _feedbackPresenter;
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            var feedbackProperties = properties as CoreSpanFeedbackProperties;

            if (feedbackProperties == null)
            {
                FeedbackDone();
                return;
            }

            if (_feedbackPresenter == null)
            {
                // The presenter is created on first use and reused for later trials.
                _feedbackPresenter = new CoreSpanStimulusViewFeedbackPresenter();
            }

            _feedbackPresenter.PresentTrialFeedback(this, _elements, feedbackProperties, FeedbackDone);
        }

        private void FeedbackDone()
        {
            // The stored callback is cleared before it is invoked, so a repeated completion does
            // nothing and each callback runs at most once.
            var done = _feedbackDone;
            _feedbackDone = null;
            done?.Invoke(this);
        }
    }
}
