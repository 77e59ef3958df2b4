/*
 * Collects the player's choice between two response buttons. The choice is taken at once on tap,
 * or, when the config asks for submit, an outlined choice is confirmed with a separate button.
 * AddListeners arms the buttons, TappedButton records the index and either outlines it or
 * finishes, and Done disables input, hides the cues and hands the index to the base view. The
 * tapIndex field is shared by all of these, and the responder reads it through GetTappedIndex.
 */
using UnityEngine;
using TaskPattern;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseView : EFMatComparisonResponseView
    {
        
        private EFMatMagnitudeResponseViewElements _elements =>
            Elements as EFMatMagnitudeResponseViewElements;
        
        protected override void AddListeners()
        {
            // The reset makes Done ignore a submit press made before any choice, and calling
            // RemoveListeners first keeps repeated calls from stacking handlers.
            tapIndex = -1;
            RemoveListeners();
            
            _elements.responseA.button.onClick.AddListener(() => TappedButton(0));
            _elements.responseB.button.onClick.AddListener(() => TappedButton(1));
            // The lambda reads tapIndex at click time, so submit sends the latest choice.
            _elements.button.onClick.AddListener(() => Done(tapIndex));
            
            EnableButtons(true);
        }

        // Remove the listeners attached to the element's interactable components
        protected override void RemoveListeners()
        {
            _elements.responseA.button.onClick.RemoveAllListeners();
            _elements.responseB.button.onClick.RemoveAllListeners();
            _elements.button.onClick.RemoveAllListeners();
            
            EnableButtons(false);
        }

        private void EnableButtons(bool enable)
        {
            // Setting enabled on the Button component stops clicks without hiding the buttons.
            _elements.responseA.button.enabled = enable;
            _elements.responseB.button.enabled = enable;
            _elements.button.enabled = enable;
        }
        
        protected override void TappedButton(int index)
        {
            tapIndex = index;

            // In submit mode a tap only moves the outline: index 0 outlines A, and any other index
            // outlines B.
            if (_config.useSubmit)
            {
                if (index == 0)
                {
                    _elements.outlineA.gameObject.SetActive(true);
                    _elements.outlineB.gameObject.SetActive(false);
                }
                else
                {
                    _elements.outlineA.gameObject.SetActive(false);
                    _elements.outlineB.gameObject.SetActive(true);
                }
                return;
            }
            
            Done(index);

        }

        private void Done(int index)
        {
            if (tapIndex == -1) { return; }
            
            EnableButtons(false);
            TurnOffStims();
            
            base.TappedButton(index);
        }

        private int tapIndex = -1;

        public int GetTappedIndex()
        {
            return tapIndex;
        }
        
        private void TurnOffStims()
        {
            _elements.outlineA.gameObject.SetActive(false);
            _elements.outlineB.gameObject.SetActive(false);
            _elements.button.gameObject.SetActive(false);
        }
        
        public void HandleTimeout()
        {
            Debug.Log("[EFMatStroopResponseView] HandleTimeout\n ");
            TurnOffStims();
        }
        
    }
}
