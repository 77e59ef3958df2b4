/*
 * Trial durations in seconds. A responseTimeOutTime of zero or less removes the response deadline
 * in the main trial flow.
 */
using NewMuri.Timing;
using UnityEngine;

namespace Chegss
{
    public class ChegssTimingConfig : TaskPattern.GeneralTaskTimingConfig
    {
        public float stimDelayDuration;
        public float delayDuration;
        public float itiDuration = 1f;
        public float responseTimeOutTime = 8f;
        public float feedbackDuration = .5f;

    }
}
