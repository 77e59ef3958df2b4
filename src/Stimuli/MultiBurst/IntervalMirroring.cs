namespace Stimuli.MultiBurst
{
    /// <summary>
    /// Whether and how the masker of one interval mirrors another's; no caller in the program
    /// names a value of it.
    /// </summary>
    public enum IntervalMirroring
    {
    }
}
