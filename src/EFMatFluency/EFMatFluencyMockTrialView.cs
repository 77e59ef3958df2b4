/*
 * Mock trial view for the fluency tutorial, driven by script from the tutorial activity view.
 * ShowStims1 builds one response item view per number button, and SelectResonse plays green
 * feedback on one of them and calls back when it ends. The item views must exist before
 * SelectResonse is used, because it indexes into their list.
 */
using System;
using System.Collections.Generic;
using TaskPattern;
using TMPro;
using UnityEngine;
using EFMat;

namespace EFMatFluency {
    public class EFMatFluencyMockTrialView : EFMatMockTrialView
    {
        private EFMatFluencyMockTrialViewElements _elements => Elements as EFMatFluencyMockTrialViewElements;
        private List<EFMatFluencyResponseItemViewElements> _responseElements;
        private List<EFMatFluencyResponseItemView> _responseItemViews;
        private Action _selectResponeDone;

        protected override bool DoPresent() {

            Debug.Log(string.Format("[EFMatFluencyMockTrialView] DoPresent - {0}\n", Elements));
            base.DoPresent();

            ShowDefaultTrial();

            return false;
        }

        protected override void AddListeners()
        {
            // Existing listeners are removed first so that TappedContinue is never attached twice.
            if (ContinueButton == null)
                return;
            
            RemoveListeners();
            
            ContinueButton.onClick.AddListener(TappedContinue);
        }

        public override void ShowDefaultTrial()
        {
            Debug.Log("show default trial\n");
        }
        
        public void ShowStims1()
        {
            CreateItemViews();
        }
        
        public void SelectResonse(int itemIdex,  Action done)
        {
          // Only one pending callback is kept, so a second selection made before the first
          // finishes replaces it.
          _selectResponeDone = done;
          _responseItemViews[itemIdex].PresentFeedback(Color.green, 0.5f, PresentResponseFeedbackDone);
        }

        private void PresentResponseFeedbackDone(ITaskView sender)
        {
            SelectResonseDone();
        }
        
        /// <summary>
        /// The field is cleared before the callback is invoked, so a callback that starts another
        /// selection keeps its own pending action.
        /// </summary>
        private void SelectResonseDone()
        {
            var action = _selectResponeDone;
            _selectResponeDone = null;
            action?.Invoke();
        }

        /// <summary>
        /// Builds the item views once, and later calls return early. Buttons are numbered one after
        /// another from 6, so three buttons show 6, 7 and 8.
        /// </summary>
        private void CreateItemViews()
        {
            if (_responseItemViews != null)
                return;
            
            int value = 6;
            _responseItemViews = new List<EFMatFluencyResponseItemView>();
                for (int i = 0; i < _elements.responseViewElements.numberButtons.Count; i++) {
                    
                var itemView = new EFMatFluencyResponseItemView();

                itemView.SetElements(_elements.responseViewElements.numberButtons[i]);
                itemView.SetConfig(new EFMatFluencyResponseItemViewConfig()
                {
                    isActive = true,
                    num = value
                });
                
                value++;
                    
                    _responseItemViews.Add(itemView);
                itemView.Present();
                }
        }
    }
}
