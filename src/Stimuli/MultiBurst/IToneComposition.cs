namespace Stimuli.MultiBurst
{
    /// <summary>
    /// What a target composition composes its tones with; no caller in the program calls one.
    /// </summary>
    public interface IToneComposition
    {
    }
}
