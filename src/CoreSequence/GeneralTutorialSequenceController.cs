/*
 * Runs a tutorial trial, whose sequences are not started together but one by one as the
 * tutorial's script asks, through its queue's events: RunSequence starts the sequence whose id is
 * the event's key, and WaitUntilTrialStart waits for the trial to start. Each event's done
 * callback is called when that is over. Events that come before the trial starts wait for it.
 * The trial ends when a sequence reaches an end step (or an abort), which stops the others.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;

namespace CoreSequence
{
    public abstract class GeneralTutorialSequenceController : GeneralTrialSequenceController
    {
        private readonly Queue<TutorialSequenceEventQueueEvent> _waiting = new Queue<TutorialSequenceEventQueueEvent>();
        private Action<ITrialSequenceOutput> _done;

        /// <summary>
        /// The tutorial context whose script drives the trials.
        /// </summary>
        protected readonly Guid contextId;

        protected GeneralTutorialSequenceController(Guid contextId)
        {
            this.contextId = contextId;
        }

        public override void Run(Action<ITrialSequenceOutput> done)
        {
            _done = done;
            while (_done != null && _waiting.Count > 0)
            {
                HandleEvent(_waiting.Dequeue()).Forget();
            }
        }

        /// <summary>
        /// Takes the next event of the tutorial's queue.
        /// </summary>
        public void QueueEvent(TutorialSequenceEventQueueEvent queueEvent)
        {
            if (_done == null)
            {
                _waiting.Enqueue(queueEvent);
                return;
            }
            HandleEvent(queueEvent).Forget();
        }

        private async UniTaskVoid HandleEvent(TutorialSequenceEventQueueEvent queueEvent)
        {
            ITrialSequence sequence = queueEvent.type == TutorialSequenceEventQueueEventType.RunSequence ? SequenceWithId(queueEvent.key) : null;
            if (sequence != null)
            {
                sequence.ResetSequence();
                await RunSequence(sequence);
                if (sequence.EndStepEncountered && _done != null)
                {
                    Action<ITrialSequenceOutput> done = _done;
                    _done = null;
                    done(Output());
                }
            }
            queueEvent.doneCallback?.Invoke();
        }
    }
}
