/*
 * A go/no-go trial, what its view reports and how it was scored: the trial's collectible, tapped
 * or let pass, and the nav stimulus it showed, if any, with the directions entered for it.
 */
using System.Collections.Generic;
using TaskPattern;

namespace GoNoGo
{
    public class GoNoGoTaskTrial : GeneralTaskTrial
    {
        /// <summary>
        /// The trial's number in its task, from 1; 0 until the task readies its first trial.
        /// </summary>
        public int TrialNumber { get; set; }
    }

    /// <summary>
    /// timedOut: the collectible was not tapped.
    /// </summary>
    public class GoNoGoTaskTrialResult : GeneralTaskTrialResult
    {
        public int TrialNumber;
        public GoNoGoTaskTrialEvaluatorOutput EvaluatorOutput;
        public GoNoGoCollectibleResponse collectibleResponse;
        public GoNoGoNavResponse navResponse;
    }

    /// <summary>
    /// Epoch times in ms: when the collectible appeared, and when it was tapped, -1 if it was not.
    /// </summary>
    public class GoNoGoCollectibleResponse
    {
        public double AppearTimeEpoch = -1;
        public double ResponseTimeEpoch = -1;
    }

    /// <summary>
    /// The directions entered for the nav stimulus at Index among the task's nav stimuli, and
    /// when it appeared and was answered (epoch ms; -1 when its time ran out first).
    /// </summary>
    public class GoNoGoNavResponse
    {
        public int Index;
        public List<GoNoGoDirection> Directions = new List<GoNoGoDirection>();
        public double AppearTimeEpoch;
        public double ResponseTimeEpoch = -1;
    }
}
