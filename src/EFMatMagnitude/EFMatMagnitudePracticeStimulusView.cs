/*
 * Shows a correct or incorrect mark for a practice trial in place of the two stimuli. After the
 * configured feedback time it hides the mark and reports completion through the stored callback.
 * PresentTrialFeedback stores the callback and starts the timer, and FeedbackDone clears the view
 * and calls back once.
 */
using UnityEngine;
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudePracticeStimulusView : EFMatMagnitudeStimulusView, TaskPattern.ITaskTrialFeedback
    {

        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;

        /// <summary>
        /// Because this class lists the feedback interface again, calls made through that interface
        /// reach this method rather than the base view's outline feedback.
        /// </summary>
        public void PresentTrialFeedback(TaskPattern.ITaskTrialFeedbackProperties properties, System.Action<TaskPattern.ITaskTrialFeedback> done)
        {
            EFMatComparisonFeedbackProperties propertiesComparison = properties as EFMatComparisonFeedbackProperties;

            _feedbackDone = done;

            ShowDivider(false);
            ShowSubviews(false);

            practiceFeedbackElements.container.gameObject.SetActive(true);
            practiceFeedbackElements.correct.gameObject.SetActive(propertiesComparison.isCorrect);
            practiceFeedbackElements.incorrect.gameObject.SetActive(!propertiesComparison.isCorrect);


            RunAfterDelay(propertiesComparison.timingConfig.feedbackTime, FeedbackDone);
        }

        void FeedbackDone()
        {
            practiceFeedbackElements.correct.gameObject.SetActive(false);
            practiceFeedbackElements.incorrect.gameObject.SetActive(false);

            practiceFeedbackElements.container.gameObject.SetActive(false);

            // The callback is dropped after one call, so a repeat of FeedbackDone invokes nothing.
            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }

    }
}
