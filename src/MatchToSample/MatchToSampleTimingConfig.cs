/*
 * Times in seconds read by the sequence controllers: 1 s inter-trial, 2 s display and an 8 s
 * timeout by default, with a fixed display turned on.
 */
using TaskPattern;

namespace MatchToSample
{
	public class MatchToSampleTimingConfig: GeneralTaskTimingConfig
	{
		public float delayDuration;
		public float itiDuration = 1.0f;
		public float stimDisplayTime = 2.0f;
		public float responseTimeOutTime = 8.0f;
		public float feedbackDuration = 0.5f;
		public bool fixedStimDuration = true;

	}
}
