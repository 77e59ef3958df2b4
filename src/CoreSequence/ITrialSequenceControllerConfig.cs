/*
 * Config carrying the trial configuration plus stimulus and response event handlers.
 */
using TaskPattern;

namespace CoreSequence
{
    public interface ITrialSequenceControllerConfig
    {
        ITaskTrialConfig TrialConfig { get; }
        ISequenceEventHandler StimulusView { get; }
        ISequenceEventHandler ResponseView { get; }
    }
}
