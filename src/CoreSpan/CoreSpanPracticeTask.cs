using UnityEngine;
using EFMat;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Practice Task Controller for LetterNumberSequencing task.
    /// </summary>
    public class CoreSpanPracticeTask : CoreSpanTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors;

        /// <summary>
        /// Event called when trial finishes, returns trial result
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            CoreSpanTaskTrialResult trialResult = base.EvaluateTrial(trial, trialOutput) as CoreSpanTaskTrialResult;
            // Every trial with isCorrect false adds one error. The count is never reset within the
            // task.
            if (!trialResult.isCorrect) {
                practiceErrors += 1;
            }
            Debug.Log($"[CoreSpanPracticeTask] EvaluateTrial - correct: {trialResult.isCorrect}\n");
            return trialResult;
        }

        /// <summary>
        /// Amount of times the participant has responded incorrectly thus far in the practice
        /// </summary>
        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        /// <summary>
        /// Determines whether or not the participant failed the practice
        /// </summary>
        /// <returns></returns>
        protected virtual bool FailedPractice()
        {
            // Example: with a threshold of 2, the second incorrect trial fails the practice. A
            // threshold of 0 always fails.
            return (PracticeMissCount() >= _taskConfig.practiceErrorsForRemedial);
        }
        /// <summary>
        /// Returns a pseudo-EFMatTaskOutput
        /// </summary>
        public override ITaskOutput TaskOutput()
        {
            // Only failedPractice is set; every other field keeps its default.
            return new EFMatTaskOutput
            {
                failedPractice = FailedPractice(),
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            CoreSpanFeedbackProperties properties = base.CreateTrialFeedbackProperties(trialOutput, trialResult) as CoreSpanFeedbackProperties;
            // Falls back to new properties when the base returns none or another type.
            if(properties == null) {
                properties = new CoreSpanFeedbackProperties();
            }
            CoreSpanTaskTrialResult result = trialResult as CoreSpanTaskTrialResult;
            properties.isCorrect = result.isCorrect;

            return properties;
        }
    }
}
