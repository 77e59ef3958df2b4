using System;
using JALVOTIA.Core;
using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// The base of the EFMat family's controllers. Begin builds the tasks of the controller's tasks
  /// builder and runs them in order, as the Core layer's RemedialTaskRunner does (a remedial task
  /// only after a failed practice), then calls back.
  /// </summary>
  public abstract class EFMatGeneralTaskController : ITaskController
  {
    /// <summary>
    /// The builder of this controller's tasks, with its config and view elements set.
    /// </summary>
    protected abstract IEFMatTasksBuilder CreateTasksBuilder();

    public virtual void Begin(Action<ITaskController> done)
    {
      IEFMatTasksBuilder tasksBuilder = CreateTasksBuilder();
      tasksBuilder.BuildTasks();
      new RemedialTaskRunner().Run(tasksBuilder.Tasks, () => done?.Invoke(this));
    }
  }
}
