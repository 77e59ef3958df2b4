namespace Stimuli.REABXTask
{
    /// <summary>
    /// The scale and position of a cue's precursor; no caller in the program names a value of it.
    /// </summary>
    public enum PrecursorDisplay
    {
    }
}
