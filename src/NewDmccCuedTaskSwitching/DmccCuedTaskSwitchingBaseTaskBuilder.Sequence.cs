using CoreSequence;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// The trial runs as the step sequences of its sequence controller.
    /// </summary>
    public partial class DmccCuedTaskSwitchingBaseTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new DmccCuedTaskSwitchingTrialSequenceController();
        }
    }
}
