/*
 * Per-trial record of the DmccAxCpt task: response values, timings, mind-wandering data and the
 * times the cue, probe and border were shown.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace DmccAxCpt
{
	public class DmccAxCptTaskTrialResult : GeneralTaskTrialResult
	{
		public double presentationTime;
		public double responseTime;
		public double responseStartTime;
		public double firstResponseTime;
		public int firstResponse;
		public int secondResponse;
		public int response;
		public double probeResponseStartTime;

		/// <summary>
		/// mindWanderingResponse is -1 when the question was not shown.
		/// </summary>
		public bool presentedMindWandering;
		public double mindWanderingResponseTime;
		public int mindWanderingResponse;


		public double presentCueTime;
		public double presentProbeTime;
		public double presentBorderTime;
	}
}
