/*
 * Settings for one Sternberg run: the dataset and stimulus set, which phases to build, the
 * response buttons' opacities and the fixed trial lists; the builders fill in the data source,
 * the dataset and the stimulus set. The timing config holds the five durations that the data
 * source copies onto every item. The build compiles this file into NewDmccSternberg as well.
 */
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace DmccSternberg
{
	public partial class DmccSternbergTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
	{
		public string datasetId;
		public string trialJsonFile;
		public DmccSternbergDataSource dataSource;
		public DmccSternbergDataset dataset;
		public DmccSternbergStimulusSet stimulusSet;

		/// <summary>
		/// taskOnly builds the task-only phase alone; otherwise the tutorial, the practice and its
		/// remedial round come before the assessment as enabled.
		/// </summary>
		public bool taskOnly;
		public bool enableTutorial;
		public bool enablePractice;
		public bool enableRemedial;

		/// <summary>
		/// Item indices of the data file for the assessment and for the practice and remedial
		/// rounds, such as "0, 3, 5"; empty takes every item.
		/// </summary>
		public string fixedTrials;
		public string fixedPracticeTrials;
		public double enabledResponseButtonOpacity;
		public double disabledResponseButtonOpacity;

		public ICoreTaskLoggingMeta LoggingMeta { get; set; }
		public ITaskTimingConfig TimingConfig { get; set; }
	}


	/// <summary>
	/// Seconds: each study list, the delay after them, the probe and the inter-trial interval.
	/// </summary>
	public class DmccSternbergTimingConfig : GeneralTaskTimingConfig
	{
		public float list1Duration;
		public float list2Duration;
		public float delay;
		public float probeDuration;
		public float iti;
	}


	/// <summary>
	/// The task's stimulus asset; the builders hand the first of the controller's sets to the item
	/// configurator. The words come with the trial data, so it holds nothing the task reads.
	/// </summary>
	public class DmccSternbergStimulusSet : ScriptableObject { }
}
