/*
 * Drives the PASAT tutorial animation. Keyframe sequences report each named event node to
 * SequenceEvent, which either leaves it to ShowNFOBubble, reveals the response buttons, or
 * highlights one button on the mock trial view, and then resumes the sequence through the stored
 * callback. Sequences start only when the info view's done action fires, not from StartSequences,
 * and when they finish the view reports itself done. Bubble texts come from a small key-to-text
 * table that is built lazily.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZENTANOR;
using BGC.Core;
using BGC.Localization;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatMockTrialTutorialActivityView : MockTrialActivityView
    {
        /// <summary>
        /// Filled by CreateMessages on the first lookup and reused afterwards.
        /// </summary>
        private Dictionary<string, string> _messagges;

        private MockTrialActivityViewElements _elements { get { return Elements as MockTrialActivityViewElements; } }

        private EFMatPasatMockTrialView _trialView { get { return MockTrialView as EFMatPasatMockTrialView; } }

        /// <summary>
        /// Left empty so that presenting does not start the sequences; TappedInfoDone starts them
        /// instead.
        /// </summary>
        protected override void StartSequences()
        {

        }

        protected override void SetInfoDoneAction()
        {
            InfoView?.SetDoneAction(TappedInfoDone);
        }

        private void TappedInfoDone()
        {
            PlayInfoOutSequence();
            PlaySequences();
        }


        protected override void OnMockTrialDone()
        {

        }

        protected override void DoPlaySequencesDone()
        {
            ViewDone();
        }

        /// <summary>
        /// Routes every event node of the sequence to SequenceEvent below.
        /// </summary>
        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }

        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            // The node and the callback are kept so that SequenceEventDone, which may run later
            // from the button feedback, resumes the sequence with the right node.
            _eventNode = node;
            _eventHandled = eventHandled;

            Debug.Log("======= evt: " + node.eventName + "\n");

            // When ShowNFOBubble returns true for the event name, nothing else is done for this
            // node and the sequence resumes at once.
            if (ShowNFOBubble(node.eventName))
            {
                SequenceEventDone();
            }
            else if ("stims-1" == node.eventName)
            {
                _trialView.ShowStims1();
                SequenceEventDone();
            }
            else 
            {
                // A name such as "select-2" splits into "select" and "2", and the number is the
                // index of the response button to highlight. The sequence resumes only when that
                // button's feedback finishes. Any other name resumes it at once.
                var nodeNames = node.eventName.Split('-');
                int itemIndex;
                
                if("select" == nodeNames[0] && int.TryParse(nodeNames[1], out itemIndex))
                {
                    _trialView.SelectResonse(itemIndex, SequenceEventDone);
                }                
                else
                {
                    SequenceEventDone();
                }
            }
        }

        protected override void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }

        /// <summary>
        /// For example, "sum1" yields "2 + 4 = ?", while a key missing from the table is returned
        /// unchanged as the message.
        /// </summary>
        protected override string BubbleMessageWithKey(string key)
        {
            CreateMessages();

            if (_messagges.ContainsKey(key)) 
            {            
                return _messagges[key];
            }
            else 
            {
                return key;
            }
        }

        private void CreateMessages()
        {
            if (_messagges != null) { return; }
            _messagges = new Dictionary<string, string>();

            _messagges.Add("no1", "Not more");
            _messagges.Add("yes1", "More!");
            _messagges.Add("add1", "Let's add these up!");
            _messagges.Add("remember1", "Remember the 4");
            _messagges.Add("remember2", "I think this was 4");
            _messagges.Add("sum1", "2 + 4 = ?");
            _messagges.Add("sum2", "4 + 5 = ?");
            _messagges.Add("answer1", "2 + 4 = 6");
            _messagges.Add("answer2", "4 + 5 = 9");
            _messagges.Add("wth", "Watch out!");
        }
    }
}
