using NewMuri.Core;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// What the trial's sequence controllers read: the task's timing, and the answer a tutorial
    /// trial takes as given.
    /// </summary>
    public class DmccCuedTaskSwitchingTaskTrialConfig : CoreTaskTrialConfig
    {
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
        public int CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }
}
