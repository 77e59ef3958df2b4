using System;
using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// The base of the EFMat family's controllers. Begin builds the tasks of the controller's tasks
  /// builder and runs them in order, then calls back. A remedial task runs only right after a
  /// practice task whose output says the practice was failed.
  /// </summary>
  public abstract class EFMatGeneralTaskController : ITaskController
  {
    private IEFMatTasksBuilder _tasksBuilder;
    private Action<ITaskController> _done;
    private int _taskIndex;

    /// <summary>
    /// The builder of this controller's tasks, with its config and view elements set.
    /// </summary>
    protected abstract IEFMatTasksBuilder CreateTasksBuilder();

    public virtual void Begin(Action<ITaskController> done)
    {
      _done = done;
      _tasksBuilder = CreateTasksBuilder();
      _tasksBuilder.BuildTasks();
      _taskIndex = -1;
      RunNextTask(null);
    }

    private void RunNextTask(ITask finishedTask)
    {
      bool failedPractice = ((finishedTask as IPracticeTask)?.TaskOutput() as ITaskPracticeOutput)?.FailedPractice() == true;
      do
      {
        _taskIndex++;
      }
      while (_taskIndex < _tasksBuilder.Count && _tasksBuilder.Tasks[_taskIndex] is IRemedialTask && !failedPractice);

      if (_taskIndex < _tasksBuilder.Count)
      {
        _tasksBuilder.Tasks[_taskIndex].Begin(RunNextTask);
      }
      else
      {
        _done?.Invoke(this);
      }
    }
  }
}
