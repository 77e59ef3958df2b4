/*
 * Per-trial result that adds presentation and response times plus the timeout and switch-trial
 * flags.
 */
using TaskPattern;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public bool timedOut;
        public bool isSwitchTrial;
    }
}
