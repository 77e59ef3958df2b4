/*
 * Timing values that the task passes to the stimulus, response and feedback configs.
 */
using UnityEngine;
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberlineTimingConfig : GeneralTaskTimingConfig
    {
        public float responseTime = 15.0f;

        public float highlightTime = 0.5f;

        public float markDisplayTime = 2.0f;
    }
}
