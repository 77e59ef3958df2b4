/*
 * One trial row. The config loader fills the display and answer fields from JSON, the data
 * source's ApplyTiming fills the durations, and the item configurator and trial logger read them.
 */
namespace DmccCuedTaskSwitching {
	/**
		Represent a line of data from the trial list.

	*/
	public class DmccCuedTaskSwitchingDatasetItem
	{
		public string condition;
		public string cue;
		public string probe;
		public string trialType;
		
		/// <summary>
		/// The response index the evaluator compares against the selection.
		/// </summary>
		public int correct;
		public string cueColor;
		public string probeColor;
		

		public string trialSwitch;
		
		/// <summary>
		/// These stay zero until ApplyTiming copies them from the timing config.
		/// </summary>
		public float cueDuration;
		public float delayDuration;
		public float feedbackDuration;
		public float probeDuration;
		public float itiDuration;
		
		public string button1Label;
		public string button2Label;
	}
}
