using System.Collections.Generic;
using TaskPattern;
using JALVOTIA.Core;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// Builds the stage tasks of one run, all on the single data source made by CreateDataSource:
	/// the task-only stage alone, or else per round the tutorial, the practice and its remedial
	/// round, each as enabled, then the assessment.
	/// </summary>
	public class DmccCuedTaskSwitchingTasksProvider : CoreTasksProvider
	{
		private DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;

		public DmccCuedTaskSwitchingDataSource DataSource { get; set; }

		public override void BuildTasks()
		{
			_tasks = new List<ITask>();
			CreateDataSource();

			if (_taskConfig.taskOnly)
			{
				BuildTask(new DmccCuedTaskSwitchingTaskOnlyTaskBuilder());
				return;
			}

			BuildRound(_taskConfig.enableTutorial, new DmccCuedTaskSwitchingTutorialTaskBuilder(),
				_taskConfig.enablePractice, new DmccCuedTaskSwitchingPracticeTaskBuilder(),
				_taskConfig.enableRemedial, new DmccCuedTaskSwitchingRemedialTaskBuilder());
			BuildRound(_taskConfig.enableTutorial2, new DmccCuedTaskSwitchingTutorial2TaskBuilder(),
				_taskConfig.enablePractice2, new DmccCuedTaskSwitchingPractice2TaskBuilder(),
				_taskConfig.enableRemedial2, new DmccCuedTaskSwitchingRemedial2TaskBuilder());
			BuildRound(_taskConfig.enableTutorial3, new DmccCuedTaskSwitchingTutorial3TaskBuilder(),
				_taskConfig.enablePractice3, new DmccCuedTaskSwitchingPractice3TaskBuilder(),
				_taskConfig.enableRemedial3, new DmccCuedTaskSwitchingRemedial3TaskBuilder());

			BuildTask(new DmccCuedTaskSwitchingAssessmentTaskBuilder());
		}

		/// <summary>
		/// A remedial round follows only its practice.
		/// </summary>
		private void BuildRound(bool tutorial, CoreTaskBuilder tutorialBuilder, bool practice, CoreTaskBuilder practiceBuilder, bool remedial, CoreTaskBuilder remedialBuilder)
		{
			if (tutorial)
			{
				BuildTask(tutorialBuilder);
			}
			if (practice)
			{
				BuildTask(practiceBuilder);
				if (remedial)
				{
					BuildTask(remedialBuilder);
				}
			}
		}

		/// <summary>
		/// The builders write the data source, dataset and stimulus set into the config, so each
		/// gets a copy.
		/// </summary>
		private void BuildTask(CoreTaskBuilder builder)
		{
			builder.DataSource = DataSource;
			builder.TaskConfig = CoreTP.CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(_taskConfig);
			builder.ViewElements = ViewElements;
			Tasks.Add(builder.BuildTask());
		}

		protected virtual void CreateDataSource()
		{
			DataSource = new DmccCuedTaskSwitchingDataSource();
			DataSource.Configure(new DmccCuedTaskSwitchingDataSourceConfig
			{
				datasetSourceAssetSet = ((DmccCuedTaskSwitchingTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
				timingConfig = (DmccCuedTaskSwitchingTimingConfig)_taskConfig.TimingConfig,
				fixedTrials = _taskConfig.fixedTrials,
				fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
				fixedPracticeTrials2 = _taskConfig.fixedPracticeTrials2,
				fixedPracticeTrials3 = _taskConfig.fixedPracticeTrials3,
				datasetId = _taskConfig.datasetId,
				trialJsonFile = _taskConfig.trialJsonFile
			});
		}
	}
}
