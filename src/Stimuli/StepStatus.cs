namespace Stimuli
{
    /// <summary>
    /// What setting a dial's step gives; no caller in the program names a value of it.
    /// </summary>
    public enum StepStatus
    {
    }
}
