/*
 * Records events under string keys, takes in a list of logging instructions, and clears the log on
 * request.
 */
using System.Collections.Generic;
using SimpleStimulusResponse.Task.Logging.Instructions;

namespace SimpleStimulusResponse.Task.Logging.Events
{
    public interface ISimpleStimulusResponseEventLogger
    {
        void LogEvent(string eventKey, ISimpleStimulusResponseEvent ssrEvent);
        void ReceiveInstructions(List<ISimpleStimulusResponseInstruction> instructions);
        void ClearLog();
    }
}
