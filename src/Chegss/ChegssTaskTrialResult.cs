/*
 * Per-trial record filled in ChegssTask.EvaluateTrial. response is empty on timeout, and each time
 * is kept as both a software and an HW value.
 */
using NewMuri.Core;
using NewMuri.GoalOptions;
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseTimeHW;
        public double responseStartTime;
        public double responseStartTimeHW;
        public string response;
        public string correctResponse;
    }
}
