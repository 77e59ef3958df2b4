/*
 * The plain data that passes through the trial loop: the timing and trial configs, what the
 * responder and the response view output, what a trial outputs, how it was scored, the item
 * configurator's parameters and a request to abort.
 */
using CoreSequence;

namespace TaskPattern
{
    public class GeneralTaskTimingConfig : ITaskTimingConfig
    {
        /// <summary>
        /// Seconds the responder waits for a response before the trial times out.
        /// </summary>
        public float trialTimeoutTime;
    }

    public class GeneralTaskTrialConfig : ITaskTrialConfig { }

    public class GeneralTaskResponderConfig
    {
        public GeneralTaskTimingConfig timingConfig;
    }

    /// <summary>
    /// When the response window opened, on the simulated clock, and how long it stayed open.
    /// </summary>
    public class GeneralTaskResponderOutput : ITaskResponderOutput
    {
        public double startTime;
        public double elapsedTime;
    }

    /// <summary>
    /// The button the response view reported (-1 when none was) and the responder's output.
    /// </summary>
    public class GeneralTaskResponseOutput : ITaskResponseOutput
    {
        public int SelectedInt { get; set; }
        public ITaskResponderOutput responderOutput;
    }

    /// <summary>
    /// The response output of a trial run by its responder, or the sequence output of a trial run
    /// by a trial sequence controller.
    /// </summary>
    public class GeneralTaskTrialOutput : ITaskTrialOutput
    {
        public ITaskResponseOutput responseOutput;
        public ITrialSequenceOutput sequenceOutput;
    }

    public class GeneralTaskTrialResult : ITaskTrialResult
    {
        public bool isCorrect;
        public bool timedOut;
    }

    /// <summary>
    /// What the item configurator is told before each trial: the trial's index in the sequence
    /// and the previous trial's output and result (null before the first trial).
    /// </summary>
    public class GeneralTaskItemConfiguratorParams : ITaskItemConfiguratorParams
    {
        public int trialIndex;
        public ITaskTrialOutput trialOutput;
        public ITaskTrialResult trialResult;
    }

    /// <summary>
    /// A request to end the task early, and why.
    /// </summary>
    public class AbortRequest
    {
        public enum RequestType { AbortTask }

        public RequestType requestType;
        public string reason;
    }
}
