/*
 * Adds trial feedback to the practice response view. It stores the done callback, clears any
 * feedback already shown, then displays the overall, letters, numbers and timeout flags taken from
 * the feedback properties.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using TaskPattern;
using TaskPattern.CommonTasks;

namespace CoreSpan
{
    public class CoreSpanPracticeResponseView : CoreSpanResponseView, ITaskTrialFeedback
    {
        private CoreSpanResponseViewElements _elements => base.Elements as CoreSpanResponseViewElements;
        private CoreSpanResponseViewConfig _config => base.Config as CoreSpanResponseViewConfig;
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            
            // The callback is only stored here; this method never invokes it.
            _trialFeedbackDone = done;
            _feedbackView.NoFeedback();
            var feedbackProperties = properties as CoreSpanFeedbackProperties;
            _feedbackView.ShowFeedback(feedbackProperties.isCorrect, feedbackProperties.isLettersCorrect, feedbackProperties.isNumbersCorrect, feedbackProperties.isTimeout);
        }
    }
}
