/*
 * An event whose payload is a single LightJson JsonValue.
 */
using LightJson;

namespace SimpleStimulusResponse.Task.Logging.Events
{
    public interface ISimpleStimulusResponseValueEvent : ISimpleStimulusResponseEvent
    {
        JsonValue Value { get; }
    }
}
