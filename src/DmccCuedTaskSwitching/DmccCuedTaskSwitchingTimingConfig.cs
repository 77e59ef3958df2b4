using TaskPattern;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// The durations of a trial's parts, in seconds; trialTimeoutTime is the answer window, which
	/// opens with the probe.
	/// </summary>
	public partial class DmccCuedTaskSwitchingTimingConfig : GeneralTaskTimingConfig
	{
		public float cueDuration;
		public float delayDuration;
		public float probeDuration;
		public float feedbackDuration;
		public float itiDuration;
	}
}
