using System;

namespace CoreSequence
{
    /// <summary>
    /// A default instance has type None, a null key and no callback.
    /// </summary>
    public struct TutorialSequenceEventQueueEvent
    {
        public TutorialSequenceEventQueueEventType type;
        public string key;
        public Action doneCallback;	// if this is not null, call doneCallback() after the event is done.
                            // usually for WaitUntilTrialStart, so that the sequencer can wait until TutorialSequenceEventQueue is finished
    }

    public enum TutorialSequenceEventQueueEventType
    {
        /// <summary>
        /// None stays first so that a zeroed struct reads as no event.
        /// </summary>
        None,
        WaitUntilTrialStart,
        RunSequence
    }
}
