/*
 * Practice response view that handles trial feedback. Unless skipFeedback is set, the buttons
 * presenter shows the feedback; otherwise the view only waits the configured duration. Either way
 * FeedbackDone reports back through the stored callback.
 */
using UnityEngine;
using System;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatPracticeResponseView : EFMatPasatResponseView, ITaskTrialFeedback
    {
        protected Action<ITaskTrialFeedback> _feedbackDone;

        public virtual void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatPasatFeedbackProperties feedbackProperties = properties as EFMatPasatFeedbackProperties;
            
            _feedbackDone = done;

            if (!feedbackProperties.skipFeedback)
            {
                _buttonsPresenter.PresentTrialFeedback(feedbackProperties, FeedbackDone);
            }
            else
            {
                RunAfterDelay(feedbackProperties.duration, FeedbackDone);
            }
        }

        /// <summary>
        /// Invokes the stored callback with this view and then clears it.
        /// </summary>
        protected void FeedbackDone()
        {
            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }
    }
}
