/*
 * Timing values for fluency trials. ResponseTime is converted to milliseconds for the response
 * step, and itiTime delays each pretrial.
 */
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyTimingConfig : GeneralTaskTimingConfig
    {
        public float itiTime;
        public float StimPrepDuration = 1f;
        public float CueDuration = 3f;
        public float ResponseTime = 5f;
        public float PracticeResponseHighlightTime = 0.5f;
        public int assessmentTimer = 180;
        public float feedbackTime = 0.5f;
    }
}
