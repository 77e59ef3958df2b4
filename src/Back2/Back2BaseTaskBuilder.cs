/*
 * Shared builder for every Back2 phase. It supplies the task, views, trial, responder, loggers and
 * accumulator, and sets the infinite-sequence algorithm. The dataset and item-configurator hooks
 * return null here, because the derived builders pick a dataset by key and set the configurator
 * inside their own BaseBuilder. Casts of TaskConfig, ViewElements and DataSource are read by those
 * builders.
 */
using UnityEngine;
using CoreTP;
using TaskPattern;
using JALVOTIA.Core;

namespace Back2
{
	public class Back2BaseTaskBuilder : CoreTaskBuilder
	{
		/// <summary>
		/// These casts give null when the provider passes another type.
		/// </summary>
		protected Back2TaskConfig _taskConfig => TaskConfig as Back2TaskConfig;
		protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
		protected Back2DataSource _dataSource => DataSource as Back2DataSource;



		/// <summary>
		/// Every phase builds on this, so all Back2 tasks get the same algorithm; derived builders
		/// add their settings after calling it.
		/// </summary>
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			var builder = base.BaseBuilder();

			//alll Back2 tasks use infinite sequence for now
			builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());

			return builder;
		}

    protected override GeneralTask UseTask()
    {
      return new Back2Task();
    }

    protected override GeneralTaskView UseTaskView()
    {
      return new Back2TaskView();
    }

    /// <summary>
    /// Progress display is off unless the caller asks for it.
    /// </summary>
    protected virtual Back2TaskViewConfig UseTaskViewConfig(bool includeProgess = false)
    {
      var config = new Back2TaskViewConfig
      {
        includeProgess = includeProgess,
      };
      return config;
    }

    protected override ITaskViewElements UseTaskViewElements()
    {
      return _viewElements.TaskElements;
    }




    protected override GeneralTaskTrial UseTrial()
    {
      return new Back2TaskTrial();
    }


    protected override GeneralTaskView UseStimulusView()
    {
      return new Back2StimulusView();
    }

    protected override ITaskViewElements UseStimulusViewElements()
    {
			return _viewElements.TaskElements.StimulusViewElements;
    }




    protected override GeneralTaskResponder UseResponder()
    {
      return new Back2Responder();
    }

    protected override GeneralTaskResponseView UseResponseView()
    {
      return new Back2ResponseView();
    }

    /// <summary>
    /// The timing config is cast with as, so a non-Back2TimingConfig leaves the responder without
    /// timing.
    /// </summary>
    protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
    {
      var config = new Back2ResponderConfig
      {
        timingConfig = timingConfig as Back2TimingConfig,
      };
      return config;
    }

    protected override ITaskViewElements UseResponseViewElements()
    {
			return _viewElements.TaskElements.ResponseViewElements;
    }



    protected override ICoreTaskLoggingMeta UseLoggingMeta()
    {
      return _taskConfig.LoggingMeta;
    }

    protected override ICoreTaskLogger UseTaskLogger()
    {
      return new Back2TaskLogger();
    }

    protected override GeneralTaskTrialLogger UseTrialLogger()
    {
      return new Back2TrialLogger();
    }

    protected override GeneralTaskSummaryLogger UseSummaryLogger()
    {
      return new Back2SummaryLogger();
    }

    protected override GeneralTaskAccumulator UseAccumulator()
    {
      return new Back2Accumulator();
    }



    /// <summary>
    /// Returns null here; each phase builder overrides it with its dataset key.
    /// </summary>
    protected virtual Back2Dataset UseDataset(Back2DataSource dataSource)
    {
			return null;
    }




    /// <summary>
    /// Both return null; the configurator and its config are set through ItemConfiguratorWithKey
    /// and ItemConfiguratorConfig instead.
    /// </summary>
    protected override ITaskItemConfigurator UseItemConfigurator()
    {
      return null;
    }

    protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
    {
      return null;
    }


    /// <summary>
    /// The key is not read; every call returns a new configurator.
    /// </summary>
    protected virtual Back2ItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
    {
			var configurator = new Back2ItemConfigurator();
			return configurator;
    }


    /// <summary>
    /// Pairs the chosen dataset with the stimulus set already stored on the task config, so
    /// stimulusSet must be assigned first.
    /// </summary>
    protected virtual Back2ItemConfiguratorConfig ItemConfiguratorConfig(Back2Dataset dataset)
    {
      var config = new Back2ItemConfiguratorConfig
      {
        dataset = dataset,
        stimulusSet = _taskConfig.stimulusSet
      };

      return config;
    }



	}
}
