/*
 * Tutorial view that makes itself the delegate of each keyframe sequence it runs and answers that
 * sequence's events. Press events report handled after a 0.5 delay, and every other event, named
 * or not, reports at once. The node and callback are stored until SequenceEventDone passes the
 * node back.
 */
using EFMat;
using ZENTANOR;
using UnityEngine;

namespace EFMatMagnitude
{
    
    public class EFMatMagnitudeTutorialActivityView : EFMatTutorialActivityView
    {
        private TKeyframeSequenceEventNode _eventNode;
        private System.Action<TKeyframeSequenceEventNode> _eventHandled;
        
        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }
        
        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, System.Action<TKeyframeSequenceEventNode> eventHandled)
        {
            // Stored in fields because the delayed path calls back later; a new event arriving
            // before then replaces them.
            _eventNode = node;
            _eventHandled = eventHandled;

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
        
        private void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }
    }
}
