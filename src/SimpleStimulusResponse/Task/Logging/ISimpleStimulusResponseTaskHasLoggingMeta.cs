/*
 * Marks a task whose logging metadata can be both read and replaced.
 */
namespace SimpleStimulusResponse.Task.Logging
{
    public interface ISimpleStimulusResponseTaskHasLoggingMeta
    {
        SimpleStimulusResponseTaskLoggingMeta LoggingMeta { get; set; }
    }
}
