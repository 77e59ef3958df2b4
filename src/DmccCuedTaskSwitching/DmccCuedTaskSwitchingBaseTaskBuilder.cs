using TaskPattern;
using JALVOTIA.Core;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// Supplies the cued task-switching task's parts to the core task builder: the task, its
	/// stimulus and response views and their elements, loggers and accumulator; the part of the
	/// trial beside it gives the trial what runs it. The stage builders pick the dataset and set
	/// the item configurator.
	/// </summary>
	public partial class DmccCuedTaskSwitchingBaseTaskBuilder : CoreTaskBuilder
	{
		protected DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;
		protected DmccCuedTaskSwitchingTaskControllerViewElements _viewElements => ViewElements as DmccCuedTaskSwitchingTaskControllerViewElements;
		protected DmccCuedTaskSwitchingDataSource _dataSource => DataSource as DmccCuedTaskSwitchingDataSource;

		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			CoreGeneralTaskBuilder builder = base.BaseBuilder();
			builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
			return builder;
		}

		protected override GeneralTask UseTask()
		{
			return new DmccCuedTaskSwitchingTask();
		}

		protected override GeneralTaskView UseStimulusView()
		{
			return new DmccCuedTaskSwitchingStimulusView();
		}

		protected override ITaskViewElements UseStimulusViewElements()
		{
			return _viewElements.TaskElements.StimulusViewElements;
		}

		protected override GeneralTaskResponseView UseResponseView()
		{
			return new DmccCuedTaskSwitchingResponseView();
		}

		protected override ITaskViewElements UseResponseViewElements()
		{
			return _viewElements.TaskElements.ResponseViewElements;
		}

		protected override ICoreTaskLogger UseTaskLogger()
		{
			return new DmccCuedTaskSwitchingTaskLogger();
		}

		protected override GeneralTaskTrialLogger UseTrialLogger()
		{
			return new DmccCuedTaskSwitchingTrialLogger();
		}

		protected override GeneralTaskSummaryLogger UseSummaryLogger()
		{
			return new DmccCuedTaskSwitchingSummaryLogger();
		}

		protected override GeneralTaskAccumulator UseAccumulator()
		{
			return new DmccCuedTaskSwitchingAccumulator();
		}

		/// <summary>
		/// No dataset here; the assessment builder and those derived from it pick one of the data
		/// source's keyed datasets.
		/// </summary>
		protected virtual DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			return null;
		}

		protected virtual DmccCuedTaskSwitchingItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
		{
			return new DmccCuedTaskSwitchingItemConfigurator();
		}

		/// <summary>
		/// Reads the stimulus set from the task config, so the assessment builder stores it there
		/// first.
		/// </summary>
		protected virtual DmccCuedTaskSwitchingItemConfiguratorConfig ItemConfiguratorConfig(DmccCuedTaskSwitchingDataset dataset)
		{
			return new DmccCuedTaskSwitchingItemConfiguratorConfig
			{
				dataset = dataset,
				stimulusSet = _taskConfig.stimulusSet
			};
		}
	}
}
