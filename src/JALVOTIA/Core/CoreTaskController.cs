/*
 * Runs the tasks of one battery stage. Configure keeps the view elements and the task config;
 * Begin hands them to the tasks provider that CreateTasksProvider supplies, has it build the
 * tasks, runs them with the runner that CreateTaskRunner supplies and, when the runner is done,
 * calls the done callback. RemedialTaskRunner runs the tasks in order and runs a remedial task
 * only right after a practice task whose output says the practice failed. The build copies this
 * file into each generation's namespace.
 */
using System;
using System.Collections.Generic;
using TaskPattern;

namespace JALVOTIA.Core
{
    public class CoreTaskControllerConfig : ICoreTaskControllerConfig
    {
        public CoreTaskControllerViewElements ViewElements { get; set; }
        public ICoreTaskConfig TaskConfig { get; set; }
    }

    /// <summary>
    /// The base of a task's config. Each tasks provider hands its builders a shallow copy.
    /// </summary>
    public class CoreTaskConfig : ICoreTaskConfig, ITaskConfig { }

    public abstract class CoreTaskController : ICoreTaskController
    {
        private ICoreTaskControllerConfig _config;

        public ITaskController Configure(ICoreTaskControllerConfig config) {
            _config = config;
            return this;
        }

        public void Begin(Action<ITaskController> done) {
            ITasksProvider provider = CreateTasksProvider();
            provider.TaskConfig = _config.TaskConfig;
            provider.ViewElements = _config.ViewElements;
            provider.BuildTasks();
            CreateTaskRunner().Run(provider.Tasks, () => done?.Invoke(this));
        }

        protected abstract ITasksProvider CreateTasksProvider();

        protected abstract ITaskRunner CreateTaskRunner();
    }

    public abstract class CoreTasksProvider : ITasksProvider
    {
        protected List<ITask> _tasks = new List<ITask>();

        public ICoreTaskConfig TaskConfig { get; set; }
        public CoreTaskControllerViewElements ViewElements { get; set; }
        public List<ITask> Tasks => _tasks;

        public abstract void BuildTasks();
    }

    public class RemedialTaskRunner : ITaskRunner
    {
        private List<ITask> _tasks;
        private Action _done;
        private int _next;
        private bool _failedPractice;

        public void Run(List<ITask> tasks, Action done) {
            _tasks = tasks;
            _done = done;
            _next = 0;
            _failedPractice = false;
            RunNext();
        }

        private void RunNext() {
            // A remedial task is skipped unless the task just before it was a failed practice.
            while (_next < _tasks.Count && _tasks[_next] is IRemedialTask && !_failedPractice) {
                _next++;
            }
            if (_next >= _tasks.Count) {
                _done?.Invoke();
                return;
            }
            _tasks[_next++].Begin(TaskDone);
        }

        private void TaskDone(ITask task) {
            _failedPractice = task is IPracticeTask practice && practice.TaskOutput() is ITaskPracticeOutput output && output.FailedPractice();
            RunNext();
        }
    }
}
