/*
 * Tutorial view that shows its container on present and answers keyframe-sequence events
 * instantly. It registers itself as the event delegate of every sequence it is about to run. Each
 * event it receives is stored and acknowledged straight away, so no event ever holds the sequence
 * waiting.
 */
using System;
using UnityEngine;
using TaskPattern;
using EFMat;
using Deb = BGC.Debugging.Logger;
using ZENTANOR;

namespace EFMatFluency
{
    public class EFMatFluencyTutorialView : EFMatTutorialView, ITKeyframeSequenceEventDelegate
    {
        private EFMatFluencyTutorialViewElements _elements => Elements as EFMatFluencyTutorialViewElements;


        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            return false; // true if present does take time
        }
        
        private TKeyframeSequenceEventNode _eventNode;

        private Action<TKeyframeSequenceEventNode> _eventHandled;

        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            // Without this assignment the sequence would not route its events to SequenceEvent.
            sequence.sequenceEventDelegate = this;            
        }

        public void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            _eventNode = node;
            _eventHandled = eventHandled;
            SequenceEventDone();
        }

        private void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }
    }
}
