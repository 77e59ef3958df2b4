/*
 * The contracts of the Core layer: the controller that a mode panel configures and begins, its
 * config, the tasks provider that builds a controller's tasks and the runner that runs them, the
 * task logger that a builder hands to each task, and the logging meta and view elements they
 * carry. The build copies this file into each generation's namespace.
 */
using System;
using System.Collections.Generic;
using TaskPattern;

namespace JALVOTIA.Core
{
    /// <summary>
    /// A controller that is configured before it begins. Configure returns the controller itself.
    /// </summary>
    public interface ICoreTaskController : ITaskController
    {
        ITaskController Configure(ICoreTaskControllerConfig config);
    }

    public interface ICoreTaskControllerConfig
    {
        CoreTaskControllerViewElements ViewElements { get; set; }
        ICoreTaskConfig TaskConfig { get; set; }
    }

    public interface ICoreTaskConfig { }

    /// <summary>
    /// Builds a controller's tasks, in the order they run, from its task config and view elements.
    /// </summary>
    public interface ITasksProvider
    {
        ICoreTaskConfig TaskConfig { get; set; }
        CoreTaskControllerViewElements ViewElements { get; set; }
        List<ITask> Tasks { get; }
        void BuildTasks();
    }

    /// <summary>
    /// Runs a list of tasks and calls done once when it has finished with them.
    /// </summary>
    public interface ITaskRunner
    {
        void Run(List<ITask> tasks, Action done);
    }

    /// <summary>
    /// The loggers of one task and the hooks the task calls at its start, after each trial and at
    /// its end.
    /// </summary>
    public interface ICoreTaskLogger
    {
        ITaskTrialLogger TrialLogger { get; set; }
        ITaskSummaryLogger TaskSummaryLogger { get; set; }
        ITaskAccumulator TaskAccumulator { get; set; }
        ICoreTaskLoggingMeta LoggingMeta { get; set; }
        ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta);
        void SetupLoggers(double startTime);
        void LogTrialOutput(ITaskTrialOutput trialOutput);
        void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);
        void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput);
        void FinalizeLoggers();
    }

    public interface ICoreTaskLoggingMeta { }

    /// <summary>
    /// A task config that carries the logging meta of its battery stage.
    /// </summary>
    public interface ICoreTaskLoggingMetaSource
    {
        ICoreTaskLoggingMeta LoggingMeta { get; set; }
    }

    /// <summary>
    /// Finds the view elements that a trial presents besides its stimulus and response views.
    /// </summary>
    public interface ICoreViewElementsProvider
    {
        ITaskViewElements ViewElementsWithKey(string key);
    }
}
