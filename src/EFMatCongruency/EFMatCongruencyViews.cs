/*
 * The congruency trial's views. The stimulus view shows the item's shape on its side, or in the
 * centre between its flankers, moved by its jitter and scaled by the stimulus size, for the
 * display time (or until the response); its feedback marks a practice answer right or wrong, then
 * waits out the pause between trials. The response view's left and right buttons (0 and 1) take
 * one tap a trial; the responder times the trial out after the response time.
 */
using System;
using EFMat;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatCongruency
{
    public class EFMatCongruencyTaskView : EFMatTaskView
    {
    }

    /// <summary>
    /// One view both shows the trial's stimulus and then presents its feedback, because it also
    /// implements ITaskTrialFeedback.
    /// </summary>
    public class EFMatCongruencyStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        /// <summary>
        /// Only the practice and remedial builders set this. It is read only when the feedback is
        /// for practice.
        /// </summary>
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;

        private EFMatCongruencyStimulusViewElements _elements => Elements as EFMatCongruencyStimulusViewElements;
        private EFMatCongruencyStimulusViewConfig _config => Config as EFMatCongruencyStimulusViewConfig;

        protected override bool DoPresent()
        {
            EFMatCongruencyDatasetItem item = _config.item;
            Sprite shape = item.isA ? _elements.stimulusSet.shapeA : _elements.stimulusSet.shapeB;
            // The opposite shape, shown on both flankers of an incongruent trial.
            Sprite other = item.isA ? _elements.stimulusSet.shapeB : _elements.stimulusSet.shapeA;
            _elements.container.gameObject.SetActive(true);
            // The jitter offsets the whole container, so all three images move together.
            _elements.container.localPosition = new Vector3(item.jitterX, item.jitterY, 0);
            _elements.container.localScale = Vector3.one * (float)_config.taskConfig.stimSize;
            // Left and right sit the same distance either side of the centre.
            _elements.left.transform.localPosition = Vector3.left * (float)_config.taskConfig.stimSeparation;
            _elements.right.transform.localPosition = Vector3.right * (float)_config.taskConfig.stimSeparation;
            // A negative side means a flanker trial: the centre shows the shape, and both sides
            // show the shape if congruent, otherwise the other one. Side 0 shows only the left
            // image and side 1 only the right. For example, side 1 gives a null centre, a null
            // left and the shape on the right.
            Show(_elements.center, item.side < 0 ? shape : null);
            Show(_elements.left, item.side < 0 ? (item.congruent ? shape : other) : item.side == 0 ? shape : null);
            Show(_elements.right, item.side < 0 ? (item.congruent ? shape : other) : item.side == 1 ? shape : null);
            // With a display time of 0 or less, no hide is scheduled, so the stimulus stays until
            // dismissal or feedback. With the default of 1, it is hidden after one second.
            if (_config.timingConfig.stimDisplayTime > 0)
            {
                RunAfterDelay(_config.timingConfig.stimDisplayTime, HideStimulus).Forget();
            }
            return false;
        }

        protected override bool DoDismiss()
        {
            // Stops a pending delayed hide so it cannot fire after dismissal.
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private static void Show(Image image, Sprite sprite)
        {
            image.sprite = sprite;
            // A null sprite hides the image, which is how unused positions disappear.
            image.gameObject.SetActive(sprite != null);
        }

        private void HideStimulus()
        {
            _elements.container.gameObject.SetActive(false);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatCongruencyFeedbackProperties feedback = properties as EFMatCongruencyFeedbackProperties;
            // Cancels the scheduled hide and hides the stimulus at once, so the stimulus is never
            // on screen during feedback.
            CancelCoroutines();
            HideStimulus();
            // Outside practice, only the pause between trials runs before done is called.
            if (!feedback.isPractice)
            {
                RunAfterDelay(feedback.timingConfig.itiTime, () => done(this)).Forget();
                return;
            }
            // Exactly one of the correct and incorrect marks is shown. With the defaults (1.5 s
            // feedback and 0 s pause), done is called about 1.5 s after this.
            practiceFeedbackElements.container.gameObject.SetActive(true);
            practiceFeedbackElements.correct.gameObject.SetActive(feedback.isCorrect);
            practiceFeedbackElements.incorrect.gameObject.SetActive(!feedback.isCorrect);
            RunAfterDelay(feedback.timingConfig.feedbackTime, () =>
            {
                practiceFeedbackElements.container.gameObject.SetActive(false);
                // The pause runs only after the mark is hidden, so the two delays add together.
                RunAfterDelay(feedback.timingConfig.itiTime, () => done(this)).Forget();
            }).Forget();
        }
    }

    public class EFMatCongruencyStimulusViewConfig : ITaskViewConfig
    {
        public EFMatCongruencyDatasetItem item;
        public EFMatCongruencyTaskConfig taskConfig;
        public EFMatCongruencyTimingConfig timingConfig;
    }

    public class EFMatCongruencyStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Image left;
        public Image center;
        public Image right;
        public EFMatCongruencyStimulusSet stimulusSet;
    }

    public class EFMatCongruencyResponseView : GeneralTaskResponseView
    {
        private EFMatCongruencyResponseViewElements _elements => Elements as EFMatCongruencyResponseViewElements;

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

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking a second handler on each button.
            // It also disables the buttons, and the line below re-enables them.
            RemoveListeners();
            _elements.leftButton.onClick.AddListener(() => TappedButton(0));
            _elements.rightButton.onClick.AddListener(() => TappedButton(1));
            EnableButtons(true);
        }

        protected override void RemoveListeners()
        {
            _elements.leftButton.onClick.RemoveAllListeners();
            _elements.rightButton.onClick.RemoveAllListeners();
            EnableButtons(false);
        }

        protected override void TappedButton(int index)
        {
            // Both buttons are disabled before the tap is passed on, so a second tap in the same
            // trial finds them non-interactable.
            EnableButtons(false);
            base.TappedButton(index);
        }

        /// <summary>
        /// The buttons take no tap once the response time has run out.
        /// </summary>
        public void HandleTimeout()
        {
            EnableButtons(false);
        }

        private void EnableButtons(bool enable)
        {
            _elements.leftButton.interactable = enable;
            _elements.rightButton.interactable = enable;
        }
    }

    public class EFMatCongruencyResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button leftButton;
        public Button rightButton;
    }

    public class EFMatCongruencyResponder : GeneralTaskResponder
    {
        /// <summary>
        /// Every congruency trial is subject to the response time limit.
        /// </summary>
        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            // Reads the limit from the trial's timing config, which is 15 seconds by default. The
            // cast assumes that config is an EFMatCongruencyTimingConfig.
            return (Config.timingConfig as EFMatCongruencyTimingConfig).responseTime;
        }

        /// <summary>
        /// Passes the timeout to the response view, which is cast from TaskView, so its buttons are
        /// disabled.
        /// </summary>
        protected override void OnTimeout()
        {
            (TaskView as EFMatCongruencyResponseView).HandleTimeout();
        }
    }
}
