/*
 * Builds the phases of one Sternberg run over a single data source: the task-only phase alone
 * when taskOnly is set, or else the tutorial, the practice and its remedial round as enabled, then
 * the assessment. Each builder gets its own shallow copy of the task config, which it fills in.
 * The build compiles this file into NewDmccSternberg as well.
 */
using System.Collections.Generic;
using CoreTP;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccSternberg
{
	public class DmccSternbergTasksProvider : CoreTasksProvider
	{
		private DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;

		public DmccSternbergDataSource DataSource { get; set; }

		public override void BuildTasks()
		{
			_tasks = new List<ITask>();
			CreateDataSource();

			if (_taskConfig.taskOnly)
			{
				BuildTask(new DmccSternbergTaskOnlyTaskBuilder());
				return;
			}

			if (_taskConfig.enableTutorial)
			{
				BuildTask(new DmccSternbergTutorialTaskBuilder());
			}

			if (_taskConfig.enablePractice)
			{
				BuildTask(new DmccSternbergPracticeTaskBuilder());
				if (_taskConfig.enableRemedial)
				{
					BuildTask(new DmccSternbergRemedialTaskBuilder());
				}
			}

			BuildTask(new DmccSternbergAssessmentTaskBuilder());
		}

		private void BuildTask(CoreTaskBuilder builder)
		{
			builder.DataSource = DataSource;
			builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone(_taskConfig);
			builder.ViewElements = ViewElements;
			Tasks.Add(builder.BuildTask());
		}

		private void CreateDataSource()
		{
			DataSource = new DmccSternbergDataSource();
			DataSource.Configure(new DmccSternbergDataSourceConfig
			{
				datasetSourceAssetSet = ((DmccSternbergTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
				timingConfig = (DmccSternbergTimingConfig)_taskConfig.TimingConfig,
				fixedTrials = _taskConfig.fixedTrials,
				fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
				datasetId = _taskConfig.datasetId,
				trialJsonFile = _taskConfig.trialJsonFile
			});
		}
	}
}
