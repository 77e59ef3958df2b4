/*
 * Manages the digit buttons as a group. It wraps each scene button in an item view once. On every
 * presentation it numbers the buttons by list position and shows them, and it forwards dismiss and
 * enabled-state changes to all of them. The buttons list must be set before PreparePresent, and
 * PreparePresent must run before Present, Dismiss or ShowEnabledStatus, which all use the views it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LeTai.TranslucentImage;
using TaskPattern;


namespace EFMatFluency
{
    public class EFMatFluencyResponseItemPresenter
    {
        public EFMatFluencyItemConfig itemConfig;
        public List<EFMatFluencyResponseItemViewElements> buttons;

        private List<EFMatFluencyResponseItemView> _buttonViews;
        
        /// <summary>
        /// Completion callback for PresentTrialFeedback; it is cleared once it has run.
        /// </summary>
        private Action _feedbackDone;
        
        public void PreparePresent()
        {
            CreateSubviews();
        }

        public void Present()
        {
            PresentSubviews();
        }

        public void Dismiss()
        {

            foreach (var button in _buttonViews)
            {
                button.Dismiss();
            }
        }

        private void PresentSubviews()
        {
            int num = 0;
            
            for (int n = 0; n < _buttonViews.Count; n++)
            {
                // The config is edited in place and set back, so each view keeps one config object
                // across presentations, and button n always shows digit n.
                var config = _buttonViews[n].Config as EFMatFluencyResponseItemViewConfig;
                
                // don't forget to change the index before you render 
                config.num = num;
                config.isActive = true;
                
                _buttonViews[n].SetConfig(config);

                _buttonViews[n].Present();
                
                num++;
            }
        }

        private void CreateSubviews()
        {
            if (_buttonViews != null)
            {
                // Only call once
                return;
            }

            // Views are built only here, so buttons added to the list after the first prepare are
            // never wrapped.
            _buttonViews = new List<EFMatFluencyResponseItemView>();
            for (var n = 0; n < (buttons.Count); n++)
            {
                _buttonViews.Add(CreateSubview(buttons[n]));
            }
        }

        private EFMatFluencyResponseItemView CreateSubview(EFMatFluencyResponseItemViewElements elements)
        {
            var view = new EFMatFluencyResponseItemView();
            view.SetElements(elements);
            // The empty config is filled with a number and an active state in PresentSubviews
            // before each present.
            view.SetConfig(new EFMatFluencyResponseItemViewConfig() {  });

            return view;
        }

        public virtual void ShowEnabledStatus(bool enabled)
        {
            foreach (var button in _buttonViews)
            {
                button.ShowEnabledStatus(enabled);
            }
        }

        public void PresentTrialFeedback(EFMatFluencyFeedbackProperties properties, Action done)
        {
            _feedbackDone = done;
            // Completes immediately: the callback runs synchronously and no feedback is shown.
            FeedbackDone(null);
        }
        
        private void FeedbackDone(ITaskView sender)
        {
            _feedbackDone?.Invoke();
            _feedbackDone = null;
        }
    }
}
