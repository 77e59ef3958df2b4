/*
 * The contracts of a task as a whole: the task that runs trials until it ends, the controller
 * that runs a stage's tasks, the activity a task runs before its trials, and the markers of the
 * practice and remedial tasks.
 */
using System;

namespace TaskPattern
{
    /// <summary>
    /// A run of trials. Begin starts it, and taskDone is called once when it has ended.
    /// </summary>
    public interface ITask
    {
        void Begin(Action<ITask> taskDone);
    }

    /// <summary>
    /// Runs the tasks of one battery stage; done is called once when the last one has ended.
    /// </summary>
    public interface ITaskController
    {
        void Begin(Action<ITaskController> done);
    }

    public interface ITaskConfig { }

    /// <summary>
    /// What a finished task reports to the one that runs it, such as a failed practice.
    /// </summary>
    public interface ITaskOutput { }

    public interface IPracticeTask
    {
        ITaskOutput TaskOutput();
    }

    public interface IAbortablePracticeTask
    {
        ITaskOutput TaskOutput();
    }

    public interface IRemedialTask { }

    /// <summary>
    /// What a task runs before its trials, such as a tutorial. Configure returns the activity, so
    /// the call can be chained; done is called once when the activity has ended.
    /// </summary>
    public interface ITaskActivity
    {
        ITaskActivity Configure(ITaskActivityConfig config);
        void Begin(Action<ITaskActivity> done);
    }

    public interface ITaskActivityConfig { }
}
