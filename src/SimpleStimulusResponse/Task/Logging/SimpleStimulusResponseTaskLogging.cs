namespace SimpleStimulusResponse.Task.Logging
{
    /// <summary>
    /// The logging settings a task config JSON gives.
    /// </summary>
    public class SimpleStimulusResponseTaskLoggingConfig { }

    /// <summary>
    /// The logging metadata of a task that has one.
    /// </summary>
    public class SimpleStimulusResponseTaskLoggingMeta { }
}
