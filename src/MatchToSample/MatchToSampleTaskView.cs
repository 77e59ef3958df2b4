/*
 * Top-level match-to-sample view. Presenting and dismissing only switch the container object on
 * and off, and both lifecycle hooks are empty. Trial feedback finishes at once by calling the done
 * callback with this view, so nothing is shown between a trial and its completion.
 */
using System;
using BGC.UI.Instantiator;
using TaskPattern;
using EFMat;

#nullable enable
namespace MatchToSample
{
    public class MatchToSampleTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private MatchToSampleTaskViewElements _elements => Elements as MatchToSampleTaskViewElements;
        private MatchToSampleTaskViewConfig _config => Config as MatchToSampleTaskViewConfig;

        #region View Life Cycle
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }
        #endregion


        #region ITrialLifecycleDelegate Methods

        public void TrialWillRun(ITaskTrial trial)
        {

        }

        public void TrialDidRun(ITaskTrial trial)
        {
        }
        #endregion

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback>? done)
        {
            // done may be null. The callback runs immediately, with no display before it.
            done?.Invoke(this);
        }
    }
}
