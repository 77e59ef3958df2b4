namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// What the trial's sequences add to the durations: with fixedStimDuration the probe stays up
    /// for its duration and the trial lasts responseTimeoutTime from the probe's onset; without,
    /// the probe goes with the answer.
    /// </summary>
    public partial class DmccCuedTaskSwitchingTimingConfig
    {
        public bool fixedStimDuration = true;
        public float responseTimeoutTime;
    }
}
