/*
 * Supplies the parts every hub task shares: the task, its views and their elements, the trial,
 * the responder with the timing config, and the task logger. BaseBuilder sets the
 * infinite-sequence algorithm, since the item configurator says when the trials have run out.
 * The derived builders pick a dataset by key and set the item configurator and its config.
 */
using TaskPattern;
using JALVOTIA.Core;

namespace MuriHub
{

  public class MuriHubBaseTaskBuilder : CoreTaskBuilder
  {
    protected MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;
    protected CoreTaskControllerViewElements _viewElements => ViewElements;
    protected MuriHubDataSource _dataSource => DataSource as MuriHubDataSource;

    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      CoreGeneralTaskBuilder builder = base.BaseBuilder();
      builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
      return builder;
    }

    protected override GeneralTask UseTask()
    {
      return new MuriHubTask();
    }

    protected override GeneralTaskView UseTaskView()
    {
      return new MuriHubTaskView();
    }

    protected override ITaskViewElements UseTaskViewElements()
    {
      return _viewElements.TaskElements;
    }

    protected override GeneralTaskTrial UseTrial()
    {
      return new MuriHubTaskTrial();
    }

    protected override GeneralTaskView UseStimulusView()
    {
      return new MuriHubStimulusView();
    }

    protected override ITaskViewElements UseStimulusViewElements()
    {
      return _viewElements.TaskElements.StimulusViewElements;
    }

    protected override GeneralTaskResponseView UseResponseView()
    {
      return new MuriHubResponseView();
    }

    protected override ITaskViewElements UseResponseViewElements()
    {
      return _viewElements.TaskElements.ResponseViewElements;
    }

    protected override GeneralTaskResponder UseResponder()
    {
      return new MuriHubResponder();
    }

    protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
    {
      return new MuriHubResponderConfig { timingConfig = timingConfig as MuriHubTimingConfig };
    }

    protected override ICoreTaskLogger UseTaskLogger()
    {
      return new MuriHubTaskLogger();
    }

    /// <summary>
    /// Null here; each derived builder takes its dataset from the data source by key.
    /// </summary>
    protected virtual MuriHubDataset UseDataset(MuriHubDataSource dataSource)
    {
      return null;
    }

    /// <summary>
    /// The key is not read; every call returns a new configurator.
    /// </summary>
    protected virtual MuriHubItemConfigurator ItemConfiguratorWithKey(string key)
    {
      return new MuriHubItemConfigurator();
    }

    /// <summary>
    /// Pairs the dataset with the stimulus set already stored on the task config.
    /// </summary>
    protected virtual MuriHubItemConfiguratorConfig ItemConfiguratorConfig(MuriHubDataset dataset)
    {
      return new MuriHubItemConfiguratorConfig
      {
        dataset = dataset,
        stimulusSet = _taskConfig.stimulusSet
      };
    }
  }

}
