/*
 * The contracts of a task's logging: the trial logger writes each trial, the accumulator totals
 * them, and the summary logger writes the totals when the task ends.
 */
namespace TaskPattern
{
    public interface ITaskTrialLogger
    {
        void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);
    }

    public interface ITaskAccumulator
    {
        void AddTrialOutput(ITaskTrialOutput trialOutput);
        void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);
        ITaskAccumulatorOutput Output();
    }

    public interface ITaskAccumulatorOutput { }

    public interface ITaskSummaryLogger
    {
        void Finalize(ITaskAccumulatorOutput accumulatorOutput);
    }
}
