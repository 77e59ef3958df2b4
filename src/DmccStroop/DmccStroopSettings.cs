/*
 * The Stroop's timing, task view config and stimulus set. The data source writes the timing onto
 * every trial; the colours come with the trial file, so the stimulus set holds nothing the task
 * reads.
 */
using TaskPattern;
using UnityEngine;

namespace DmccStroop
{
    /// <summary>
    /// Seconds: the word is shown for stimulusDuration, after the inter-trial interval (iti) and a
    /// blank screen (blankDuration); the answer is taken until the base's trialTimeoutTime.
    /// </summary>
    public class DmccStroopTimingConfig : GeneralTaskTimingConfig
    {
        public float stimulusDuration;
        public float iti;
        public float blankDuration;
    }

    public class DmccStroopTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess;
    }

    public class DmccStroopStimulusSet : ScriptableObject { }
}
