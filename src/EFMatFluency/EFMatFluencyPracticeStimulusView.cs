/*
 * Practice stimulus view that replaces the stimulus with a feedback panel for the configured
 * feedback time. Whether a correct or incorrect indicator appears is decided by feedbackSettings,
 * but the panel and the delay run in every case.
 */
using System;
using NewMuri;
using UnityEngine;
using TaskPattern;
using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyPracticeStimulusView : EFMatFluencyStimulusView, ITaskTrialFeedback
    {
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public MuriFeedbackViewElements feedbackElements;
        public MuriFeedbackSettings feedbackSettings;
        private Action<ITaskTrialFeedback> _feedbackDone;

        protected override bool DoPresent()
        {
            return base.DoPresent();
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedbackProperties = properties as EFMatFluencyFeedbackProperties;
            _feedbackDone = done;
            SetSubviewVisible(false);
            practiceFeedbackElements.container.gameObject.SetActive(true);
            
            if (feedbackSettings.ShouldShowFeedback(feedbackProperties.isCorrect)) {
                feedbackElements.ShowElement (feedbackProperties.isCorrect, feedbackSettings.Emoji);
            }

            RunAfterDelay(feedbackProperties.timingConfig.feedbackTime, FeedbackDone);
        }
        
        /// <summary>
        /// Hides every feedback element, including the panel's correct and incorrect markers, so
        /// none stay visible for the next trial; the callback is cleared after it runs.
        /// </summary>
        private void FeedbackDone()
        {
            feedbackElements.HideElements();
            
            practiceFeedbackElements.correct.gameObject.SetActive(false);
            practiceFeedbackElements.incorrect.gameObject.SetActive(false);
            practiceFeedbackElements.container.gameObject.SetActive(false);

            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }
    }
}
