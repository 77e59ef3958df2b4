using TaskPattern;
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// Builds the scored stage and is the base for every other stage builder. It stores the
	/// dataset chosen by UseDataset and the first stimulus set in the config copy, then builds the
	/// item configurator config from them.
	/// </summary>
	public class DmccCuedTaskSwitchingAssessmentTaskBuilder : DmccCuedTaskSwitchingBaseTaskBuilder
	{
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			CoreGeneralTaskBuilder b = base.BaseBuilder();
			_taskConfig.dataSource = _dataSource;
			_taskConfig.dataset = UseDataset(_dataSource);
			_taskConfig.stimulusSet = _viewElements.stimulusSets[0];
			b.SetTaskConfig(_taskConfig);
			b.SetItemConfigurator(ItemConfiguratorWithKey(""));
			b.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
			return b;
		}

		/// <summary>
		/// The "default" dataset, built from the fixed trials.
		/// </summary>
		protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			return dataSource.DatasetWithKey("default");
		}

		protected override ICoreTaskTros UseCoreTaskTros()
		{
			return new MuriTutorialTros();
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig { tutorialKeys = new string[] { "task" } };
		}
	}

	/// <summary>
	/// The first practice stage, on the "practice" dataset; its sequence length is that dataset's
	/// trial count.
	/// </summary>
	public class DmccCuedTaskSwitchingPracticeTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
	{
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			CoreGeneralTaskBuilder b = base.BaseBuilder();
			b.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Trials.Count));
			return b;
		}

		protected override GeneralTask UseTask()
		{
			return new DmccCuedTaskSwitchingPracticeTask();
		}

		protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			return dataSource.DatasetWithKey("practice");
		}

		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig { tutorialKeys = new string[] { "practice" } };
		}
	}

	/// <summary>
	/// The second round's practice, on the "practice2" dataset.
	/// </summary>
	public class DmccCuedTaskSwitchingPractice2TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
	{
		protected override GeneralTask UseTask()
		{
			return new DmccCuedTaskSwitchingPractice2Task();
		}

		protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			return dataSource.DatasetWithKey("practice2");
		}
	}

	/// <summary>
	/// The third round's practice, on the "practice3" dataset.
	/// </summary>
	public class DmccCuedTaskSwitchingPractice3TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
	{
		protected override GeneralTask UseTask()
		{
			return new DmccCuedTaskSwitchingPractice3Task();
		}

		protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			return dataSource.DatasetWithKey("practice3");
		}
	}
}
