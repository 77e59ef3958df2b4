/*
 * Stimulus view for practice trials that also shows correct or incorrect feedback between trials.
 */
using System;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeStimulusView : EFMatRuleSwitchStimulusView, ITaskTrialFeedback
    {
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;

        private Action<ITaskTrialFeedback> _feedbackDone;

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatRuleSwitchFeedbackProperties casted = properties as EFMatRuleSwitchFeedbackProperties;

            // Stored so FeedbackDone can report back after the delay.
            _feedbackDone = done;
            // Stimuli are dismissed and exactly one of the correct or incorrect markers is shown,
            // chosen by the trial result.
            DismissStims();
            practiceFeedbackElements.container.gameObject.SetActive(true);
            practiceFeedbackElements.correct.gameObject.SetActive(casted.isCorrect);
            practiceFeedbackElements.incorrect.gameObject.SetActive(!casted.isCorrect);

            // Feedback stays up for the timing config's feedbackTime before everything is hidden
            // again.
            RunAfterDelay(casted.timingConfig.feedbackTime, () => FeedbackDone());
        }

        private void FeedbackDone()
        {
            practiceFeedbackElements.correct.gameObject.SetActive(false);
            practiceFeedbackElements.incorrect.gameObject.SetActive(false);
            practiceFeedbackElements.container.gameObject.SetActive(false);

            _feedbackDone?.Invoke(this);
            // Cleared after invoking so a second FeedbackDone call does not report the same
            // feedback twice.
            _feedbackDone = null;
        }
    }
}
