/*
 * Builds one task of an EFMat controller. A tasks builder gives the builder its data source, a
 * copy of the task config and the controller's view elements; BuildTask then builds the task from
 * BaseBuilder, which collects what the Use factories supply into a GeneralTaskBuilder: the task,
 * its views and their elements, the trial, the responder or the trial sequence controller, the
 * loggers and accumulator, the item configurator, and the intro activity (with its config, view
 * and view elements) that the task runs before its trials. The algorithm is an infinite
 * sequence, so a task ends when its item configurator runs out; builders override BaseBuilder to
 * set another.
 */
using CoreSequence;
using TaskPattern;

namespace EFMat
{
  public abstract class EFMatTaskBuilder
  {
    public ITaskDataSource DataSource { get; set; }
    public ITaskConfig TaskConfig { get; set; }
    public ITaskViewElements ViewElements { get; set; }
    public object BuilderConfig { get; set; }

    public ITask BuildTask()
    {
      return BaseBuilder().Build();
    }

    protected virtual GeneralTaskBuilder BaseBuilder()
    {
      ITaskTimingConfig timingConfig = (TaskConfig as ITaskTimingConfigSource)?.TimingConfig;
      return new GeneralTaskBuilder()
        .SetTask(UseTask())
        .SetTaskConfig(TaskConfig)
        .SetAlgorithm(UseInfiniteSequenceAlgorithm())
        .SetTaskView(UseTaskView())
        .SetTaskViewElements(UseTaskViewElements())
        .SetTrial(UseTrial())
        .SetStimulusView(UseStimulusView())
        .SetStimulusViewElements(UseStimulusViewElements())
        .SetResponseView(UseResponseView())
        .SetResponseViewElements(UseResponseViewElements())
        .SetResponder(UseResponder())
        .SetResponderConfig(UseResponderConfig(timingConfig))
        .SetTrialSequenceController(UseTrialSequenceController())
        .SetItemConfigurator(UseItemConfigurator())
        .SetItemConfiguratorConfig(UseTaskItemConfiguratorConfig())
        .SetTrialLogger(UseTrialLogger())
        .SetSummaryLogger(UseSummaryLogger())
        .SetAccumulator(UseAccumulator())
        .SetTaskIntro(UseTaskIntro()?.Configure(UseTaskIntroConfig()));
    }

    protected InfiniteSequenceAlgorithm UseInfiniteSequenceAlgorithm()
    {
      return new InfiniteSequenceAlgorithm();
    }

    /// <summary>
    /// A sequence of numTrials trials; 0 gives a task, such as a tutorial, that runs only its
    /// intro.
    /// </summary>
    protected SimpleSequenceAlgorithmConfig UseSimpleSequenceAlgorithmConfig(int numTrials)
    {
      return new SimpleSequenceAlgorithmConfig { sequenceLength = numTrials };
    }

    protected virtual GeneralTask UseTask() { return new GeneralTask(); }

    protected virtual GeneralTaskView UseTaskView() { return null; }

    protected virtual ITaskViewElements UseTaskViewElements() { return null; }

    protected virtual GeneralTaskTrial UseTrial() { return new GeneralTaskTrial(); }

    protected virtual GeneralTrialSequenceController UseTrialSequenceController() { return null; }

    protected virtual GeneralTaskView UseStimulusView() { return null; }

    protected virtual ITaskViewElements UseStimulusViewElements() { return null; }

    protected virtual GeneralTaskResponseView UseResponseView() { return null; }

    protected virtual ITaskViewElements UseResponseViewElements() { return null; }

    protected virtual GeneralTaskResponder UseResponder() { return new GeneralTaskResponder(); }

    protected virtual GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
    {
      return new GeneralTaskResponderConfig { timingConfig = timingConfig as GeneralTaskTimingConfig };
    }

    protected virtual GeneralTaskTrialLogger UseTrialLogger() { return null; }

    protected virtual GeneralTaskSummaryLogger UseSummaryLogger() { return null; }

    protected virtual GeneralTaskAccumulator UseAccumulator() { return null; }

    protected virtual ITaskItemConfigurator UseItemConfigurator() { return null; }

    protected virtual ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() { return null; }

    /// <summary>
    /// The activity run before the trials, such as a tutorial, or null for none.
    /// </summary>
    protected virtual ITaskActivity UseTaskIntro() { return null; }

    /// <summary>
    /// The intro's config: by default its view and view elements.
    /// </summary>
    protected virtual ITaskActivityConfig UseTaskIntroConfig()
    {
      return new EFMatTroActivityConfig
      {
        activityView = UseTaskIntroView(),
        activityViewElements = UseTaskIntroViewElements()
      };
    }

    protected virtual ITaskView UseTaskIntroView() { return null; }

    protected virtual ITaskViewElements UseTaskIntroViewElements() { return null; }
  }
}
