/*
 * Carries whether a trial was correct or timed out, plus its timing, for feedback.
 */
using UnityEngine;
using TaskPattern;
using MuriHub;

namespace DmccAxCpt
{
    public class DmccAxCptFeedbackProperties : TaskPattern.ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccAxCptTimingConfig timingConfig;
    }
}
