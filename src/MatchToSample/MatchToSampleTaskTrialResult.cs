/*
 * Holds one trial's outcome: the presentation time, the response and response-start times each in
 * a plain and an HW-suffixed form, and the given and correct response strings.
 */
using CoreTP;
using TaskPattern;

namespace MatchToSample
{
    /****** Trial Result ******/
    public class MatchToSampleTaskTrialResult : GeneralTaskTrialResult
    {
		public double presentationTime;
		public double responseTime;
		public double responseTimeHW;
		public double responseStartTime;
		public double responseStartTimeHW;
		public string response = null!;
		public string correctResponse = null!;
    }
}
