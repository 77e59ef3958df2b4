/*
 * Task-level view that only toggles its container on present and dismiss. Its trial lifecycle
 * hooks do nothing, and its feedback finishes at once.
 */
using System;
using NewMuri.Core;
using DG.Tweening;
using EFMat;
using GameLogging;
using NewMuri.Timing;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Chegss
{
    public class ChegssTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private ChegssTaskViewElements _elements => Elements as ChegssTaskViewElements;
        private ChegssTaskViewConfig _config => Config as ChegssTaskViewConfig;
        
        // Presentation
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

        public void TrialWillRun(ITaskTrial trial)
        {
            
        }

        public void TrialDidRun(ITaskTrial trial)
        {
            
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // done runs synchronously, so the feedback phase ends immediately; a null callback is
            // skipped.
            done?.Invoke(this);
        }
    }
}
