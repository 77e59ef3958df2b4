/*
 * An event whose payload is a list of strings, extending the base event.
 */
using System.Collections.Generic;

namespace SimpleStimulusResponse.Task.Logging.Events
{
    public interface ISimpleStimulusResponseMultiStringEvent : ISimpleStimulusResponseEvent
    {
        List<string> Values { get; }
    }
}
