/*
 * The span trial's views. The stimulus view shows a sequence's items one by one, each for the
 * encode time and followed by a blank for the ISI. The response view opens the keyboard's number
 * pad; its done key opens the letter pad, whose done key submits the numbers, then the letters
 * typed. Unanswered, it submits what was typed, timed out, after the trial timeout. The practice
 * views' feedback marks the answer right or wrong and says which half of it was right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using EFMat;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSpan
{
    public class CoreSpanTaskView : EFMatTaskView
    {
    }

    public class CoreSpanStimulusView : GeneralTaskView
    {
        public CoreSpanTimingConfig timingConfig;

        protected CoreSpanStimulusViewElements _elements => Elements as CoreSpanStimulusViewElements;

        public void PresentSequence(Action done)
        {
            _elements.container.gameObject.SetActive(true);
            ShowItem((Config as CoreSpanDatasetTrialItemsSetConfig).itemConfigs.OrderBy(i => i.presentOrder).ToList(), 0, done);
        }

        private void ShowItem(List<CoreSpanItemConfig> items, int index, Action done)
        {
            if (index == items.Count)
            {
                done();
                return;
            }
            _elements.stimulus.text = items[index].configuredLetterNumberString;
            RunAfterDelay(timingConfig.encodeTime, () =>
            {
                _elements.stimulus.text = "";
                RunAfterDelay(timingConfig.isiTime, () => ShowItem(items, index + 1, done)).Forget();
            }).Forget();
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }

    public class CoreSpanStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Text stimulus;
        public CoreSpanPracticeFeedbackViewElements practiceFeedbackElements;
    }

    /// <summary>
    /// Marks a practice answer right or wrong for the feedback linger duration, or the timed-out
    /// feedback time after a timeout.
    /// </summary>
    public class CoreSpanStimulusViewFeedbackPresenter
    {
        public async void PresentTrialFeedback(CoreSpanStimulusView view, CoreSpanStimulusViewElements elements, CoreSpanFeedbackProperties properties, Action done)
        {
            CoreSpanPracticeFeedbackViewElements feedback = elements.practiceFeedbackElements;
            feedback.container.gameObject.SetActive(true);
            feedback.correct.gameObject.SetActive(properties.isCorrect);
            feedback.incorrect.gameObject.SetActive(!properties.isCorrect);
            CoreSpanTimingConfig timing = properties.timingConfig;
            await UniTask.Delay(TimeSpan.FromSeconds(properties.isTimeout ? timing.timedoutFeedbackTime : timing.feedbackLingerDuration));
            feedback.container.gameObject.SetActive(false);
            done();
        }
    }

    public class CoreSpanResponseView : GeneralTaskResponseView
    {
        protected Action<ITaskTrialFeedback> _trialFeedbackDone;

        /// <summary>
        /// The view shows its feedback on its own elements.
        /// </summary>
        protected CoreSpanResponseView _feedbackView => this;

        private CoreSpanResponseViewElements _responseElements => Elements as CoreSpanResponseViewElements;
        private CoreSpanResponseViewConfig _responseConfig => Config as CoreSpanResponseViewConfig;
        private CoreSpanLetterNumberKeyboard _keyboard => _responseElements.keyboard;
        private string _numbers;

        /// <summary>
        /// The answer of the trial last presented.
        /// </summary>
        public CoreSpanTrialSequenceOutput Output { get; private set; }

        protected override bool DoPresent()
        {
            _responseElements.container.gameObject.SetActive(true);
            _responseElements.entered.text = "";
            _numbers = null;
            Output = new CoreSpanTrialSequenceOutput { responseStartTime = Epoch.Time };
            _keyboard.Config(_responseConfig.backSpaceLimit);
            _keyboard.inputUpdateCallback = () => _responseElements.entered.text = _numbers + _keyboard.text;
            _keyboard.doneCallback = DonePressed;
            _keyboard.OpenNumbers();
            RunAfterDelay(_responseConfig.timingConfig.trialTimeoutTime, () => Submit(true)).Forget();
            return false;
        }

        private void DonePressed()
        {
            if (_numbers == null)
            {
                _numbers = _keyboard.text;
                _keyboard.OpenLetters();
                return;
            }
            Submit(false);
        }

        private void Submit(bool timedOut)
        {
            CancelCoroutines();
            Output.response = _numbers + _keyboard.text;
            Output.timedOut = timedOut;
            Output.responseSubmitTime = Epoch.Time;
            _keyboard.doneCallback = null;
            _keyboard.inputUpdateCallback = null;
            _keyboard.Close();
            ResponseDone();
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            NoFeedback();
            _responseElements.container.gameObject.SetActive(false);
            return false;
        }

        public void NoFeedback()
        {
            _responseElements.feedback.text = "";
        }

        /// <summary>
        /// Says how the answer scored for the feedback time, then ends the view's feedback.
        /// </summary>
        public void ShowFeedback(bool isCorrect, bool isLettersCorrect, bool isNumbersCorrect, bool isTimeout)
        {
            _responseElements.feedback.text = isTimeout ? "Time is up" : isCorrect ? "Correct"
                : $"Numbers {(isNumbersCorrect ? "right" : "wrong")}, letters {(isLettersCorrect ? "right" : "wrong")}";
            RunAfterDelay(_responseConfig.timingConfig.feedbackTime, () =>
            {
                NoFeedback();
                Action<ITaskTrialFeedback> done = _trialFeedbackDone;
                _trialFeedbackDone = null;
                done?.Invoke(this as ITaskTrialFeedback);
            }).Forget();
        }
    }

    public class CoreSpanResponseViewConfig : ITaskViewConfig
    {
        public int backSpaceLimit;
        public CoreSpanTimingConfig timingConfig;
    }

    public class CoreSpanResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Text entered;
        public Text feedback;

        /// <summary>
        /// The keyboard inside the container.
        /// </summary>
        public CoreSpanLetterNumberKeyboard keyboard => GetComponentInChildren<CoreSpanLetterNumberKeyboard>(true);
    }
}
