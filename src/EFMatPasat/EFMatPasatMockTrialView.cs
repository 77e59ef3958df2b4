/*
 * Mock trial view for the PASAT tutorial, plus a provider that creates it once. Presenting shows
 * no default trial content. The tutorial view then calls ShowStims1 to build the response buttons
 * from the scene elements, and SelectResonse to flash one of them green and report back when that
 * feedback ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BGC.Core;
using BGC.Utility;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatMockTrialProvider : MockTrialProvider
    {
        protected override void CreateView()
        {
            Debug.Log("[EFMatPasatMockTrialProvider] CreateView\n");
            if (View == null)
            {
                View = new EFMatPasatMockTrialView();
            }
        }
    }

    public class EFMatPasatMockTrialView : EFMatMockTrialView
    {
        private EFMatPasatMockTrialViewElements _elements { get { return Elements as EFMatPasatMockTrialViewElements; } }

        private List<EFMatPasatResponseItemView> _responseItemViews;
        private List<EFMatPasatResponseItemViewElements> _responseElements;

        private Action _selectResponeDone; 

        protected override bool DoPresent()
        {
            Debug.Log(String.Format("[EFMatPasatMockTrialView] DoPresent - {0}\n", Elements));
            base.DoPresent();

            ShowDefaultTrial();

            return false;
        }

        protected override void AddListeners()
        {
            // No continue button means no listener is wired.
            if (ContinueButton == null) { return; }

            RemoveListeners();

            ContinueButton.onClick.AddListener(TappedContinue);
        }

        public override void ShowDefaultTrial() { }

        public void ShowStims1()
        {
            CreateItemViews();
        }

        /// <summary>
        /// ShowStims1 must have run first, because _responseItemViews is only built there. itemIdex
        /// indexes the built button list, and done is stored until the feedback finishes.
        /// </summary>
        public void SelectResonse(int itemIdex, Action done)
        {
            _selectResponeDone = done;
            _responseItemViews[itemIdex].PresentFeedback(Color.green, 0.5f, PresentResponseFeedbackDone);
        }

        void PresentResponseFeedbackDone(ITaskView sender)
        {
            SelectResonseDone();
        }

        void SelectResonseDone()
        {
            // The field is cleared before the call, so a second completion does nothing and done
            // can start a new selection without having it wiped.
            Action done = _selectResponeDone;
            _selectResponeDone = null;
            done?.Invoke();
        }

        private void CreateItemViews()
        {
            // The buttons are built only once, so later ShowStims1 calls keep the existing views.
            if (_responseItemViews != null) { return; }

            // Labels run consecutively from 6, so four buttons read 6, 7, 8 and 9; Present(null)
            // shows each one as it is made.
            var buttonSum = 6;

            _responseItemViews = new List<EFMatPasatResponseItemView>();

            for (var i = 0; i < _elements.responseViewElements.buttons.Count; i++)
            {
                var itemView = new EFMatPasatResponseItemView();
                itemView.SetElements(_elements.responseViewElements.buttons[i]);
                itemView.SetConfig(new EFMatPasatResponseItemViewConfig{ isActive = true, num = buttonSum});
                buttonSum += 1;
                _responseItemViews.Add(itemView);
                itemView.Present(null);

            }
        }
    }
}
