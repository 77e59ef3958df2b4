/*
 * Carries a trial's outcome flags and timing config from the task to the feedback views.
 */
using TaskPattern;

namespace CoreSpan
{
	public class CoreSpanFeedbackProperties : ITaskTrialFeedbackProperties
	{
		public CoreSpanTimingConfig timingConfig;
		public bool isCorrect;
		public bool isLettersCorrect;
		public bool isNumbersCorrect;
		public bool isTimeout;
	}
}
