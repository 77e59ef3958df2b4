/*
 * Settings for one cued task-switching run: the dataset and its trial file, which of the three
 * rounds of tutorial, practice and remedial to build, the fixed trial picks of the assessment and
 * the practice rounds, and the timing and logging meta the task hands to its views and loggers.
 * The stage builders write the data source, dataset and stimulus set into their copy.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace DmccCuedTaskSwitching
{
	public partial class DmccCuedTaskSwitchingTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
	{
		public string datasetId;
		public string trialJsonFile;
		public DmccCuedTaskSwitchingDataSource dataSource;
		/// <summary>
		/// The task scores answers through this dataset's Evaluator.
		/// </summary>
		public DmccCuedTaskSwitchingDataset dataset;
		public DmccCuedTaskSwitchingStimulusSet stimulusSet;

		public bool taskOnly;
		public bool enableTutorial;
		public bool enablePractice;
		public bool enableRemedial;
		public bool enableTutorial2;
		public bool enablePractice2;
		public bool enableRemedial2;
		public bool enableTutorial3;
		public bool enablePractice3;
		public bool enableRemedial3;

		public string fixedTrials;
		public string fixedPracticeTrials;
		public string fixedPracticeTrials2;
		public string fixedPracticeTrials3;

		public ICoreTaskLoggingMeta LoggingMeta { get; set; }
		/// <summary>
		/// A DmccCuedTaskSwitchingTimingConfig.
		/// </summary>
		public ITaskTimingConfig TimingConfig { get; set; }
	}
}
