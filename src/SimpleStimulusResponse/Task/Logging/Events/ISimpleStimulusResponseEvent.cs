namespace SimpleStimulusResponse.Task.Logging.Events
{
    /// <summary>
    /// An event the event logger keeps under its key; the value, time and multi-string events
    /// derive from it.
    /// </summary>
    public interface ISimpleStimulusResponseEvent { }
}
