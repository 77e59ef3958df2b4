/*
 * Task view that shows its container and, when configured, creates a progress bar on present. It
 * carries progress from one trial to the next: feedback stores the fraction the task computed, and
 * the next TrialWillRun presents the bar again and applies it. Dismissing the view also dismisses
 * the bar.
 */
using UnityEngine;
using System;
using TaskPattern;
using EFMat;


namespace EFMatNumberLine
{
    public class EFMatNumberLineTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        EFMatNumberLineProgressBar _progressBar;

        /// <summary>
        /// Last progress fraction received from feedback; AddProgressbar resets it to 0.
        /// </summary>
        private float _progress = 0;

        private EFMatNumberLineTaskViewElements _elements =>
            Elements as EFMatNumberLineTaskViewElements;

        public EFMatNumberLineTaskViewElements GetElements => _elements;

        private EFMatNumberLineTaskViewConfig _config =>
            Config as EFMatNumberLineTaskViewConfig;

        public EFMatNumberLineProgressBar ProgressBar => _progressBar;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            if (_config.includeProgess)
            {
                AddProgressbar();
            }

            return false;
        }

        protected override bool DoDismiss()
        {
            DismissProgressBar();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// Keeps an existing bar and only rebinds its elements, so presenting the view again reuses
        /// the bar with progress back at 0.
        /// </summary>
        public EFMatNumberLineProgressBar AddProgressbar()
        {
            _progress = 0;
            if (_progressBar == null)
            {
                _progressBar = new EFMatNumberLineProgressBar();
            }
            _progressBar.SetElements(_elements.progressBarElements);

            return _progressBar;
        }

        private void PresentProgressBar()
        {
            _progressBar?.Present(null);
        }

        private void DismissProgressBar()
        {
            _progressBar?.Dismiss(null);
        }

        /// <summary>
        /// Called by the task before each trial; has no effect until AddProgressbar has run.
        /// </summary>
        public void TrialWillRun(ITaskTrial trial)
        {
            _progressBar?.Present(null);
            _progressBar?.UpdateProgress(_progress);
        }

        public void TrialDidRun(ITaskTrial trial)
        {
        }

        /// <summary>
        /// Calls done at once, so the task does not wait on any animation here.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var currentProperties = properties as EFMatNumberLineFeedbackProperties;
            _progress = currentProperties.progress;
            _progressBar?.UpdateProgress(_progress);
            done?.Invoke(this);
        }

    }
}
