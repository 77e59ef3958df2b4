/*
 * Feedback details for one flanker trial: whether the answer was correct, whether it timed out,
 * and the timing config to apply.
 */
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    /// <summary>
    /// Dimensions of an dalbevia task feedback
    /// </summary>
    public class DalbeViaFeedbackProperties: ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DalbeViaTimingConfig timingConfig;
    }
}
