/*
 * The bases of a task's trial logger, summary logger and accumulator. Each hook does nothing
 * until a task's own logger overrides it.
 */
namespace TaskPattern
{
    public class GeneralTaskTrialLogger : ITaskTrialLogger
    {
        public virtual void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

        public virtual void AddAbortRequest(AbortRequest request) { }

        /// <summary>
        /// The time from start to response, divided by scale (1000 turns milliseconds into
        /// seconds), or -1 when the trial timed out.
        /// </summary>
        public static double CalculateReactionTime(double startTime, double responseTime, bool timedOut, float scale = 1f)
        {
            return timedOut ? -1 : (responseTime - startTime) / scale;
        }

        /// <summary>
        /// A hardware input time in the unit of the software times: the hardware counts 1000 to
        /// their one (hence the scale 1000 of its reaction times); -1, no hardware time, stays -1.
        /// </summary>
        public static double CalculateAdjustedInputTime(double hardwareTime)
        {
            return hardwareTime < 0 ? -1 : hardwareTime / 1000;
        }
    }

    public class GeneralTaskSummaryLogger : ITaskSummaryLogger
    {
        public virtual void Finalize(ITaskAccumulatorOutput accumulatorOutput) { }
    }

    public class GeneralTaskAccumulator : ITaskAccumulator
    {
        public virtual void AddTrialOutput(ITaskTrialOutput trialOutput) { }

        public virtual void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

        public virtual ITaskAccumulatorOutput Output()
        {
            return null;
        }
    }
}
