/*
 * Data handed to feedback: whether the trial was correct, whether it timed out, and the timing
 * config.
 */
using UnityEngine;
using TaskPattern;
using TextService;
using CoreTP;

namespace LanneVo
{
    public class LanneVoFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;

        public bool isTimeout;
        public LanneVoTimingConfig timingConfig;
    }
}
