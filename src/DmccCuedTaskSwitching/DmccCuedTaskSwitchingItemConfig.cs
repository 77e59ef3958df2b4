using UnityEngine;

namespace DmccCuedTaskSwitching {
	/*
		Generically represents a cognitive task item. Most fields here are particular
		to DmccCuedTaskSwitching.
	*/
	public class DmccCuedTaskSwitchingItemConfig
	{
		public DmccCuedTaskSwitchingTimingConfig timingConfig;		
		public string cue;
		public string probe;
		/// <summary>
		/// Filled by the stimulus set from the trial's colour names.
		/// </summary>
		public Color cueColor;
		public Color probeColor;
		public string button1Label;
		public string button2Label;

	}
}
