/*
 * The builders of the Sternberg phases. The base supplies the parts every phase shares: the task,
 * its stimulus and response views and their elements, the responder with the timing config, and
 * the loggers and accumulator. The assessment builder stores the data source, the dataset its
 * UseDataset picks and the first stimulus set in its copy of the config and sets the item
 * configurator; the practice, remedial, task-only and tutorial builders derive from it and pick
 * their own task, dataset and screens. The build compiles this file into NewDmccSternberg as well.
 */
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccSternberg
{
	public class DmccSternbergBaseTaskBuilder : CoreTaskBuilder
	{
		protected DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;
		protected CoreTaskControllerViewElements _viewElements => ViewElements;
		protected DmccSternbergDataSource _dataSource => DataSource as DmccSternbergDataSource;

		/// <summary>
		/// The infinite sequence: the task ends when the item configurator has no trial left.
		/// </summary>
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			CoreGeneralTaskBuilder builder = base.BaseBuilder();
			builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
			return builder;
		}

		protected override GeneralTask UseTask()
		{
			return new DmccSternbergTask();
		}

		protected override GeneralTaskView UseStimulusView()
		{
			return new DmccSternbergStimulusView();
		}

		protected override ITaskViewElements UseStimulusViewElements()
		{
			return _viewElements.TaskElements.StimulusViewElements;
		}

		protected override GeneralTaskResponseView UseResponseView()
		{
			return new DmccSternbergResponseView();
		}

		protected override ITaskViewElements UseResponseViewElements()
		{
			return _viewElements.TaskElements.ResponseViewElements;
		}

		protected override GeneralTaskResponder UseResponder()
		{
			return new DmccSternbergResponder();
		}

		protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
		{
			return new DmccSternbergResponderConfig { timingConfig = timingConfig as DmccSternbergTimingConfig };
		}

		protected override ICoreTaskLogger UseTaskLogger()
		{
			return new DmccSternbergTaskLogger();
		}

		protected override GeneralTaskTrialLogger UseTrialLogger()
		{
			return new DmccSternbergTrialLogger();
		}

		protected override GeneralTaskSummaryLogger UseSummaryLogger()
		{
			return new DmccSternbergSummaryLogger();
		}

		protected override GeneralTaskAccumulator UseAccumulator()
		{
			return new DmccSternbergAccumulator();
		}

		protected virtual DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
		{
			return null;
		}
	}


	public class DmccSternbergAssessmentTaskBuilder : DmccSternbergBaseTaskBuilder
	{
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			CoreGeneralTaskBuilder builder = base.BaseBuilder();

			_taskConfig.dataSource = _dataSource;
			_taskConfig.dataset = UseDataset(_dataSource);
			_taskConfig.stimulusSet = ((DmccSternbergTaskControllerViewElements)_viewElements).stimulusSets[0];
			builder.SetTaskConfig(_taskConfig);

			builder.SetItemConfigurator(new DmccSternbergItemConfigurator());
			builder.SetItemConfiguratorConfig(new DmccSternbergItemConfiguratorConfig
			{
				dataset = _taskConfig.dataset,
				stimulusSet = _taskConfig.stimulusSet
			});
			return builder;
		}

		protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
		{
			return dataSource.DatasetWithKey("default");
		}

		protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
		{
			return new MuriTutorialTros();
		}

		protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig { tutorialKeys = new string[] { "task" } };
		}
	}


	public class DmccSternbergPracticeTaskBuilder : DmccSternbergAssessmentTaskBuilder
	{
		protected override GeneralTask UseTask()
		{
			return new DmccSternbergPracticeTask();
		}

		protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
		{
			return dataSource.DatasetWithKey("practice");
		}

		protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig { tutorialKeys = new string[] { "practice" } };
		}
	}


	/// <summary>
	/// The round after a failed practice, on the practice's trials.
	/// </summary>
	public class DmccSternbergRemedialTaskBuilder : DmccSternbergAssessmentTaskBuilder
	{
		protected override GeneralTask UseTask()
		{
			return new DmccSternbergRemedialTask();
		}

		protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
		{
			return dataSource.DatasetWithKey("remedial");
		}

		protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig { tutorialKeys = new string[] { "remedial" } };
		}
	}
}
