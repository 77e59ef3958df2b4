/*
 * The contracts of one trial: the trial itself, its config, what it outputs, how it is scored and
 * the feedback that follows it.
 */
using System;

namespace TaskPattern
{
    /// <summary>
    /// One trial: its views, its per-trial config, and Run, which presents it and calls trialDone
    /// with the output once the response is in.
    /// </summary>
    public interface ITaskTrial
    {
        GeneralTaskView StimulusView();
        GeneralTaskResponseView ResponseView();
        void Configure(ITaskTrialConfig config);
        void Run(Action<ITaskTrialOutput> trialDone);
    }

    public interface ITaskTrialConfig { }

    public interface ITaskTrialOutput { }

    public interface ITaskTrialResult { }

    /// <summary>
    /// A view that shows feedback after a trial; it calls done with itself when it has finished.
    /// </summary>
    public interface ITaskTrialFeedback
    {
        void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done);
    }

    public interface ITaskTrialFeedbackProperties { }

    /// <summary>
    /// Scores a trial; each task's evaluator takes its own item and response types.
    /// </summary>
    public interface ITrialEvaluator { }

    public interface ITaskResponderOutput { }

    public interface ITaskResponseOutput { }

    /// <summary>
    /// The algorithm's value for the next trial, such as its index in the sequence.
    /// </summary>
    public interface ITaskAlgorithmValue { }
}
