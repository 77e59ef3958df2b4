/*
 * Drives the scripted mock trial tutorial. Keyframe sequences emit named events, and this view
 * answers each one by showing a bubble, simulating a tap on a response button, or just
 * acknowledging it. Each event's completion callback is stored and fired through
 * SequenceEventDone. Playback starts when the info view's done action fires, and the view reports
 * itself done once the sequences finish.
 */
using System.Collections.Generic;
using EFMat;
using ZENTANOR;

namespace EFMatFluency
{
    public class EFMatFluencyMockTrialTutorialActivityView : MockTrialActivityView
    {
        private MockTrialActivityViewElements _elements => Elements as MockTrialActivityViewElements;
        private EFMatFluencyMockTrialView _trialView => MockTrialView as EFMatFluencyMockTrialView;
        private Dictionary<string, string> _messagges;

        /// <summary>
        /// Left empty so that sequences do not start on presentation; TappedInfoDone starts them
        /// instead.
        /// </summary>
        protected override void StartSequences() {
            
        }

        protected override void SetInfoDoneAction()
        {
            InfoView?.SetDoneAction(TappedInfoDone);
        }
        /// <summary>
        /// Hides the info panel and then starts the sequences, so the tutorial begins only after
        /// the info is dismissed.
        /// </summary>
        private void TappedInfoDone()
        {
            PlayInfoOutSequence();
            PlaySequences();
        }
        
        protected override void OnMockTrialDone() {
        }
        
        protected override void DoPlaySequencesDone() {
            ViewDone();
        }
        
        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }
        
        /// <summary>
        /// The node and its callback are kept in fields because button feedback finishes later and
        /// completes through SequenceEventDone.
        /// </summary>
        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, System.Action<TKeyframeSequenceEventNode> eventHandled)
        {
            _eventNode = node;
            _eventHandled = eventHandled;
            UnityEngine.Debug.Log("======= evt: " + node.eventName + "\n");
            if (ShowNFOBubble(node.eventName)) {

                SequenceEventDone();
                return;
            }
            
            // An event named like select-2 plays feedback on response button 2 and is acknowledged
            // only when that feedback ends; any other event is acknowledged at once.
            string[] items = node.eventName.Split('-');
            int index;
            if ("select" == items[0] && int.TryParse(items[1], out index))
            {
                _trialView.SelectResonse(index,SequenceEventDone);
                return;
            }
            
            SequenceEventDone();
        }
        
        protected override void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }

        /// <summary>
        /// Builds the table on first use, and an unknown key is returned as the bubble text itself.
        /// </summary>
        protected override string BubbleMessageWithKey(string key)
        {
            CreateMessages();
            if (!_messagges.ContainsKey(key))
                return key;
            return _messagges[key];
        }
        
        private void CreateMessages()
        {
            if (_messagges != null)
                return;
            
            _messagges = new Dictionary<string, string>();
            _messagges.Add("no1", "Not more");
            _messagges.Add("yes1", "More!");
            _messagges.Add("add1", "Let's add these up!");
            _messagges.Add("remember1", "Remember the 4");
            _messagges.Add("remember2", "I think this was 4");
            _messagges.Add("sum1", "2 + 6 = ?");
            _messagges.Add("oops1", "Oops, that's not right.");
            _messagges.Add("fix", "Tap here to erase a digit.");
            _messagges.Add("submit", "Tap here to continue.");
            _messagges.Add("sum2", "4 + 5 = ?");
            _messagges.Add("answer1", "2 + 6 = 8");
            _messagges.Add("answer2", "4 + 5 = 9");
            _messagges.Add("wth", "Watch out!");
        }
    }
}
