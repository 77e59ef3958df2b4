/*
 * Timing values for the cue, delay, border, probe, inter-trial interval, the two response windows
 * and the pauses around the mind-wandering question, with defaults.
 */
using TaskPattern;

namespace DmccAxCpt
{
	public class DmccAxCptTimingConfig : GeneralTaskTimingConfig
	{
		//EFMAT timing
		public float cueDuration = .5f;
		public float delayDuration = 4f;
		public float borderDuration = .300f;
		public float probeDuration = .5f;
		public float itiDuration = 1.3f;
		public float response1Timeout = 5.5f;
		public float response2Timeout = 5.5f;
		public float beforeMWDuration = 1f;
		public float afterMWDuration = 1f;


		public bool fixedStimDuration = true;
	}
}
