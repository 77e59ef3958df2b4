/*
 * Builds the ordered list of Back2 tasks for a session. It first creates one data source from the
 * task config, then adds either a single task-only task or the optional tutorial and practice
 * followed by the assessment. Every builder gets the same data source and view elements, plus its
 * own config from ShallowCloneConfig.
 */
using MuriHub;
using JALVOTIA.Core;
using TaskPattern;
using CoreTP;

namespace Back2
{
  public class Back2TasksProvider : CoreTasksProvider
  {
		private Back2TaskConfig _taskConfig => TaskConfig as Back2TaskConfig;
		public Back2DataSource DataSource { get; set; }

		/// <summary>
		/// Order sets run order: tutorial, practice and its remedial round, then assessment, which
		/// is always built unless taskOnly is set.
		/// </summary>
		public override void BuildTasks()
		{
			_tasks = new System.Collections.Generic.List<ITask>();

			// Must run before any builder, since each builder is handed DataSource and reads
			// datasets from it.
			CreateDataSource();

			// taskOnly ignores the tutorial and practice flags.
			if (_taskConfig.taskOnly)
			{
      	BuildTaskOnly();
      	return;
			}

			if (_taskConfig.enableTutorial)
			{
				BuildTutorial();
			}

			if (_taskConfig.enablePractice)
			{
				BuildPractice();
				if (_taskConfig.enableRemedial) { BuildRemedial(); }
			}

			BuildAssessment();
		}

    private void BuildTaskOnly()
    {
      BuildTask(new Back2TaskOnlyTaskBuilder());
    }


    private void BuildTutorial()
    {
      BuildTask(new Back2TutorialTaskBuilder());
    }


    private void BuildPractice()
    {
      BuildTask(new Back2PracticeTaskBuilder());
    }

    private void BuildRemedial()
    {
      BuildTask(new Back2RemedialTaskBuilder());
    }


		private void BuildAssessment()
		{
			BuildTask(new Back2AssessmentTaskBuilder());
		}


		private void BuildTask(CoreTaskBuilder builder)
		{
			Tasks.Add(ConfigureBuilder(builder).BuildTask());
		}

		/// <summary>
		/// Each builder receives the result of ShallowCloneConfig rather than the provider's own
		/// config. The builders then assign dataSource, dataset and stimulusSet on what they
		/// receive.
		/// </summary>
		protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
		{
			builder.DataSource = DataSource;
			builder.TaskConfig = ShallowCloneConfig(_taskConfig);
			builder.ViewElements = ViewElements;
			builder.BuilderConfig = null;

			return builder;
		}

		/// <summary>
		/// The view elements must be Back2TaskControllerViewElements, and the timing config must be
		/// Back2TimingConfig; the direct cast throws otherwise. The data source uses
		/// fixedPracticeTrials for both practice and remedial.
		/// </summary>
		protected virtual void CreateDataSource()
		{
		  var ds = new Back2DataSource();

		  var dsconfig = new Back2DataSourceConfig
		  {
				datasetSourceAssetSet = (ViewElements as Back2TaskControllerViewElements).datasetSourceAssetSet,
				timingConfig = (Back2TimingConfig)_taskConfig.TimingConfig,
				fixedTrials = _taskConfig.fixedTrials,
				fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
				datasetId = _taskConfig.datasetId,
				trialJsonFile = _taskConfig.trialJsonFile
		  };

		  ds.Configure(dsconfig);

		  DataSource = ds;
		}


    protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
    {
      return CoreTPCloneUtil.CtpShallowClone(taskConfg);
    }

  }
}
