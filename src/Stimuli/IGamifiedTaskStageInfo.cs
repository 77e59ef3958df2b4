namespace Stimuli
{
    /// <summary>
    /// A stage run as a game: its game settings are a group of their own.
    /// </summary>
    public interface IGamifiedTaskStageInfo
    {
        IGamifiedPropertyGroup GamifiedProperties { get; }
    }
}
