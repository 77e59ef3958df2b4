namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// The hardware times of the answer window's opening and of the answer; -1 where the input
    /// gives none.
    /// </summary>
    public partial class DmccCuedTaskSwitchingTaskTrialResult
    {
        public double responseStartTimeHW;
        public double responseTimeHW;
    }
}
