/*
 * Feedback data for one trial: whether the answer was correct or timed out, plus its timing
 * settings.
 */
using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
    }
}
