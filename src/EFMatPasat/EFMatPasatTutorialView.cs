/*
 * Tutorial view that shows its container when presented and acts as the keyframe sequence event
 * delegate. It resumes every event node at once, with no handling that depends on the event.
 * WillRunSequence must register this view before a sequence runs, or its events never reach
 * SequenceEvent.
 */
using System;
using UnityEngine;
using ZENTANOR;
using BGC.TaskUtility;
using BGC.Audio;
using BGC.Core;
using BGC.Localization;
using BGC.Scoring;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatTutorialView : EFMatTutorialView, ITKeyframeSequenceEventDelegate
    {
        EFMatPasatTutorialViewElements _elements { get { return Elements as EFMatPasatTutorialViewElements; } }
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
        }

        private TKeyframeSequenceEventNode _eventNode;
        private Action<TKeyframeSequenceEventNode> _eventHandled;

        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }

        /// <summary>
        /// Stores the node and the callback, then resumes straight away whatever the event name.
        /// </summary>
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
