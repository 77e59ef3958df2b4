/*
 * What a trial sequence controller hands back when its trial ends: the response its response step
 * took, with the response's times, and the abort request of a sequence that ended the task.
 */
using TaskPattern;

namespace CoreSequence
{
    public interface ITrialSequenceOutput { }

    public class GeneralTrialSequenceOutput : ITrialSequenceOutput
    {
        /// <summary>
        /// Set when a sequence of the trial reached an abort, null otherwise.
        /// </summary>
        public AbortRequest abortRequest;
    }

    public class SimpleResponseTrialSequenceOutput<T> : GeneralTrialSequenceOutput
    {
        public ResponseStepResult<T> Response { get; set; }
    }
}
