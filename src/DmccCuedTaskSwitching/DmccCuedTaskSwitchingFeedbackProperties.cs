/*
 * Carries one trial's correctness, timeout flag and timing settings to feedback handling.
 */
using TaskPattern;

namespace DmccCuedTaskSwitching {
	public class DmccCuedTaskSwitchingFeedbackProperties: ITaskTrialFeedbackProperties 
	{
		public bool isCorrect;
		public bool isTimeout;
		public DmccCuedTaskSwitchingTimingConfig timingConfig;

	}
}
