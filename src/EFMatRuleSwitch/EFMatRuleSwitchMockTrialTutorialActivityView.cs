/*
 * Drives the rule-switch mock-trial tutorial by reacting to keyframe sequence events. Sequences do
 * not start on presentation; they play once the info view's done action fires, and finishing them
 * ends the view. Each sequence event either shows a bubble or changes the mock trial view (button
 * presses, stimuli, target highlight). Every path ends in SequenceEventDone, which clears press
 * highlighting and hands the node back to the sequence.
 */
using System;
using System.Collections.Generic;
using ZENTANOR;
using EFMat;
using UnityEngine;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialTutorialActivityView : MockTrialActivityView
    {
        Dictionary<string, string> _messagges;

        private MockTrialActivityViewElements _elements
        {
            get
            {
                return Elements as MockTrialActivityViewElements;
            }
        }

        private EFMatRuleSwitchMockTrialView _trialView
        {
            get
            {
                return MockTrialView as EFMatRuleSwitchMockTrialView;
            }
        }

        /// <summary>
        /// Left empty so sequences wait for the info view to be dismissed (see TappedInfoDone).
        /// </summary>
        protected override void StartSequences()
        {
        }

        protected override void SetInfoDoneAction()
        {
            InfoView?.SetDoneAction(() => TappedInfoDone());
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

        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            // Routes this sequence's events to SequenceEvent below.
            sequence.sequenceEventDelegate = this;
        }

        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            // Node and callback are stored because some events complete later, after a delay, and
            // SequenceEventDone needs both.
            _eventNode = node;
            _eventHandled = eventHandled;
            if (ShowNFOBubble(node.eventName))
            {
                SequenceEventDone(); //bubble logic handled elsewhere
            }
            else if ("press-left" == node.eventName)
            {
                // The press stays darkened for about 0.25 seconds; SequenceEventDone then resets
                // both buttons to their normal colors.
                RunAfterDelay(0.25f, () => SequenceEventDone());
                _trialView.ShowPressLeft();
            }
            else if ("press-right" == node.eventName)
            {
                RunAfterDelay(0.25f, () => SequenceEventDone());
                _trialView.ShowPressRight();
            }
            else if ("stims-1" == node.eventName)
            {
                _trialView.ShowStims1();
                SequenceEventDone();
            }
            else if ("stims-2" == node.eventName)
            {
                _trialView.ShowStims2();
                SequenceEventDone();
            }
            else if ("highlight-target" == node.eventName)
            {
                _trialView.HighlightTarget();
                SequenceEventDone();
            }
            else
            {
                // Unrecognized events complete at once so the sequence never stalls.
                SequenceEventDone();
            }
        }

        protected override void SequenceEventDone()
        {
            _trialView.ResetPresses();
            _eventHandled?.Invoke(_eventNode);
        }

        /// <summary>
        /// Unknown keys come back unchanged, so "help3" would be shown as the text "help3".
        /// </summary>
        protected override string BubbleMessageWithKey(string key)
        {
            CreateMessages();
            if (!_messagges.ContainsKey(key))
            {
                return key;
            }

            return _messagges[key];
        }

        /// <summary>
        /// Built once on the first lookup and reused afterwards.
        /// </summary>
        private void CreateMessages(){
            if(_messagges != null){
                return;
            }

			_messagges = new Dictionary<string,string>();
			_messagges.Add("help1", "Pay attention to shape");
            _messagges.Add("help2", "Pay attention to color");
			_messagges.Add("no1", "Not a circle");
            _messagges.Add("no2", "Not red");
			_messagges.Add("yes1", "This matches!");
		}
    }
}
