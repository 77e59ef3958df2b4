/*
 * Plain C# coordinator for the left and right number stimuli. Its owner sets the element and item
 * fields first. Present then builds the two item views once, shows them, and pushes fresh per-item
 * configs on each call. PresentTrialFeedback routes outline feedback to the chosen side, or to
 * both on a timeout, and forwards a single completion to the caller.
 */
using System;
using EFMat;
using TaskPattern;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusItemViewPresenter
    {

        public EFMatMagnitudeStimulusItemViewElements stimElementsLeft;
        public EFMatMagnitudeStimulusItemViewElements stimElementsRight;

        public EFMatComparisonItemConfig stimConfigLeft;
        public EFMatComparisonItemConfig stimConfigRight;

        private EFMatMagnitudeStimulusItemView stimLeftView;
        private EFMatMagnitudeStimulusItemView stimRightView;

        /// <summary>
        /// The caller's completion callback, cleared after its first call.
        /// </summary>
        private Action _feedbacDone;
        
        public void Present()
        {
            CreateSubviews();
            ShowSubviews(true);
            PresentSubViews();
        }

        private void CreateSubviews()
        {
            // The left view stands for both: once created, the same pair is reused and only their
            // configs change.
            if (stimLeftView != null)
            {
                return;
            }
            stimLeftView = CreateSubview(stimElementsLeft, stimConfigLeft);
            stimRightView = CreateSubview(stimElementsRight, stimConfigRight);
            
        }

        /// <summary>
        /// Relies on Present having created the views, since both are null before that.
        /// </summary>
        public void ShowSubviews(bool show)
        {
            stimLeftView.Show(show);
            stimRightView.Show(show);
        }

        private EFMatMagnitudeStimulusItemView CreateSubview(EFMatMagnitudeStimulusItemViewElements elements, EFMatComparisonItemConfig itemConfig)
        {
            EFMatMagnitudeStimulusItemView view = new EFMatMagnitudeStimulusItemView();
            view.SetElements(elements);
            return view;
        }

        private void PresentSubViews()
        {
            PresentSubview(stimLeftView, SubviewConfig(stimConfigLeft));
            PresentSubview(stimRightView, SubviewConfig(stimConfigRight));
        }

        private void PresentSubview(EFMatMagnitudeStimulusItemView subview, EFMatMagnitudeStimulusItemViewConfig itemConfig)
        {
            // The config is set before Present, so the item view reads this trial's item when
            // drawing.
            subview.SetConfig(itemConfig);
            subview.Present();
        }
        
        private EFMatMagnitudeStimulusItemViewConfig SubviewConfig(EFMatComparisonItemConfig itemConfig)
        {
            return new EFMatMagnitudeStimulusItemViewConfig
            {
                itemConfig = itemConfig
            };
        }

        public void PresentTrialFeedback(EFMatComparisonFeedbackProperties properties, Action done)
        {
            _feedbacDone = done;
            
            // A selectedIndex of 0 means left, and any other value means right.
            EFMatMagnitudeStimulusItemView selctedStim =  properties.selectedIndex == 0 ? stimLeftView : stimRightView;

            if (properties.timedOut)
            {
                // On a timeout both sides show timeout feedback with the same callback. Only the
                // first to finish reaches the caller, because FeedbackDone then clears it.
                selctedStim = stimLeftView;
                selctedStim.ShowFeedback(properties.timingConfig.highlightTime, FeedbackDone, properties.timedOut, properties.useSubmit);  
                selctedStim = stimRightView;
                selctedStim.ShowFeedback(properties.timingConfig.highlightTime, FeedbackDone, properties.timedOut, properties.useSubmit);
            }
            else
            {
                selctedStim.ShowFeedback(properties.timingConfig.highlightTime, FeedbackDone, properties.timedOut, properties.useSubmit);
            }            
        }
        
        private void FeedbackDone()
        {
            _feedbacDone?.Invoke();
            _feedbacDone = null;
        }
    }
}
