/*
 * The base of the tasks builders of the fluency, PASAT and rule-switch controllers. BuildTasks
 * starts the list afresh and has BuildBlocks add the stage's tasks in order: each built by its
 * builder over the data source, on a shallow copy of the config and on the controller's view
 * elements. The intro task builder builds a task that runs only its intro, such as a tutorial or
 * a mock trial, and logs nothing.
 */
using System.Collections.Generic;
using TaskPattern;

namespace EFMat
{
  public abstract class EFMatTasks<TConfig> : IEFMatTasksBuilder where TConfig : class, ITaskConfig
  {
    public TConfig TaskConfig { get; set; }
    public ITaskViewElements ViewElements { protected get; set; }
    protected ITaskDataSource DataSource { get; set; }

    private List<ITask> _tasks;
    public List<ITask> Tasks => _tasks;
    public int Count => _tasks != null ? _tasks.Count : 0;

    public void BuildTasks()
    {
      _tasks = new List<ITask>();
      BuildBlocks();
    }

    protected abstract void BuildBlocks();

    /// <summary>
    /// Builds a task on a copy of the config and returns the copy.
    /// </summary>
    protected TConfig Add(EFMatTaskBuilder builder)
    {
      TConfig config = EFMatCloneUtil.ShallowClone(TaskConfig);
      builder.DataSource = DataSource;
      builder.TaskConfig = config;
      builder.ViewElements = ViewElements;
      _tasks.Add(builder.BuildTask());
      return config;
    }

    /// <summary>
    /// A task that runs only its intro, with the intro's config.
    /// </summary>
    protected void AddIntro(GeneralTask task, ITaskActivity intro, ITaskActivityConfig introConfig)
    {
      Add(new EFMatIntroTaskBuilder { task = task, intro = intro, introConfig = introConfig });
    }
  }

  public class EFMatIntroTaskBuilder : EFMatTaskBuilder
  {
    public GeneralTask task;
    public ITaskActivity intro;
    public ITaskActivityConfig introConfig;

    protected override GeneralTaskBuilder BaseBuilder()
    {
      return base.BaseBuilder().SetAlgorithm(new SimpleSequenceAlgorithm()).SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(0));
    }

    protected override GeneralTask UseTask() { return task; }

    protected override ITaskActivity UseTaskIntro() { return intro; }

    protected override ITaskActivityConfig UseTaskIntroConfig() { return introConfig; }
  }
}
