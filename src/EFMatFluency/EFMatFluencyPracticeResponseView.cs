/*
 * Practice response view that, after a trial, dismisses the response controls and then either
 * shows button feedback or waits out the feedback time before reporting completion once.
 */
using System;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyPracticeResponseView : EFMatFluencyResponseView, ITaskTrialFeedback
    {
        protected Action<ITaskTrialFeedback> _feedbackDone;

        public override void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedbackProperties = properties as EFMatFluencyFeedbackProperties;
            _feedbackDone = done;
            DoDismiss();

            // When feedback is skipped, the same feedback time still passes before completion.
            if (!feedbackProperties.skipFeedback)
            {
                _buttonsPresenter.PresentTrialFeedback(feedbackProperties, FeedbackDone);
                return;
            }
            
            RunAfterDelay(feedbackProperties.timingConfig.feedbackTime, FeedbackDone);

        }
        
        protected void FeedbackDone()
        {
            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }
    }
}
