/*
 * A value event that also carries a time as a double.
 */
namespace SimpleStimulusResponse.Task.Logging.Events
{
    public interface ISimpleStimulusResponseTimeEvent : ISimpleStimulusResponseValueEvent
    {
        double Time { get; }
    }
}
