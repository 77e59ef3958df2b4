/*
 * Tutorial view that shows its container on present, makes itself each sequence's event delegate,
 * and answers events. It answers press-left and press-right after a 0.5 delay and every other
 * event at once. Each event name is logged, and the node and callback are kept until the
 * overridden SequenceEventDone returns the node.
 */
using EFMat;
using ZENTANOR;
using UnityEngine;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeTutorialView : EFMatTutorialActivityView, ITKeyframeSequenceEventDelegate
    {
        private EFMatMagnitudeTutorialViewElements _elements =>
            Elements as EFMatMagnitudeTutorialViewElements;

        protected override bool DoPresent()
        {

            _elements.container.gameObject.SetActive(true);

            return false;
        }

        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            // Setting the delegate here routes the sequence's events to SequenceEvent below.
            sequence.sequenceEventDelegate = this;

        }
        
        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, System.Action<TKeyframeSequenceEventNode> eventHandled)
        {
            // Kept for SequenceEventDone, and each new event replaces the pair.
            _eventNode = node;
            _eventHandled = eventHandled;

            Debug.Log("[EFMatMagnitudeTutorialView] SequenceEvent - " + node.eventName + "\n");

            if ("press-right" == node.eventName)
            {
                RunAfterDelay(.5f, SequenceEventDone);
            }
            else if ("press-left" == node.eventName)
            {
                RunAfterDelay(.5f, SequenceEventDone);
            }
            else if ("numberset-1" == node.eventName)
            {
                SequenceEventDone();
            }
            else if ("numberset-2" == node.eventName)
            {
                SequenceEventDone();
            }
            else
            {
                SequenceEventDone();
            }
        }
        
        protected override void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }
    }
}
