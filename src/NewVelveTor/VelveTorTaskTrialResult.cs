/*
 * Per-trial timing and response values for Stroop-squared. The response is 0 on a timeout, and
 * correctness and timeout come from the base result.
 */
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseTimeHW;
        public double responseStartTime;
        public double responseStartTimeHW;
        public int response;
    }
}
