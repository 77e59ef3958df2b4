/*
 * The number line trial's views. The stimulus view shows the number to place. The response view
 * shows the line with its bounds: a drag on the line places the selected mark under the pointer,
 * the first point giving the first answer, the last the final one; the drag's end submits it, or,
 * with the submit button in use, shows that button, which submits the last answer. Its feedback
 * shows the correct spot beside the selected one for the mark display time. The responder times
 * the answer out after the response time.
 */
using System;
using EFMat;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatNumberLine
{
    public class EFMatNumberLineStimulusView : GeneralTaskView
    {
        private EFMatNumberLineStimulusViewElements _elements => Elements as EFMatNumberLineStimulusViewElements;
        private EFMatNumberLineStimulusViewConfig _config => Config as EFMatNumberLineStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.label.text = _config.itemConfig.stimulus;
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }

    public class EFMatNumberLineStimulusViewConfig : ITaskViewConfig
    {
        public EFMatNumberLineDatasetItem itemConfig;
        public EFMatNumberlineTimingConfig timingConfig;
    }

    public class EFMatNumberLineStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text label;
    }

    public class EFMatNumberLineResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private EFMatNumberLineResponseViewElements _elements => Elements as EFMatNumberLineResponseViewElements;
        private EFMatNumberLineResponseViewConfig _config => Config as EFMatNumberLineResponseViewConfig;
        private EFMatNumberLineDatasetItem _item => _config.itemConfig;

        private bool _answered;

        /// <summary>
        /// The first and the last value dragged to, and when (on the player loop's clock) the line
        /// was first touched and the answer submitted.
        /// </summary>
        public float FirstAnswer { get; private set; }
        public float FinalAnswer { get; private set; }
        public double FirstClick { get; private set; }
        public double ResponseTime { get; private set; }

        protected override bool DoPresent()
        {
            _answered = false;
            FirstAnswer = FinalAnswer = -1;
            FirstClick = ResponseTime = -1;
            _elements.container.gameObject.SetActive(true);
            _elements.minLabel.text = _item.numberLineMin.ToString();
            _elements.maxLabel.text = _item.numberLineMax.ToString();
            _elements.selectedMark.gameObject.SetActive(false);
            _elements.correctMark.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// The drag area is active only while the line takes an answer.
        /// </summary>
        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.dragArea.gameObject.SetActive(true);
            _elements.dragArea.Dragged = Place;
            _elements.dragArea.Dropped = _ => Dropped();
            _elements.submitButton.onClick.AddListener(Submit);
        }

        protected override void RemoveListeners()
        {
            _elements.dragArea.gameObject.SetActive(false);
            _elements.dragArea.Dragged = null;
            _elements.dragArea.Dropped = null;
            _elements.submitButton.onClick.RemoveAllListeners();
            _elements.submitButton.gameObject.SetActive(false);
        }

        private float LineLeft => _elements.line.position.x - _elements.line.rect.width / 2;

        private void Place(Vector2 point)
        {
            float value = Mathf.Clamp(_item.numberLineMin + (point.x - LineLeft) / _elements.line.rect.width * (_item.numberLineMax - _item.numberLineMin),
                _item.numberLineMin, _item.numberLineMax);
            if (!_answered)
            {
                _answered = true;
                FirstAnswer = value;
                FirstClick = Time.timeAsDouble;
            }
            FinalAnswer = value;
            Mark(_elements.selectedMark, value);
        }

        private void Dropped()
        {
            if (_config.useSubmit)
            {
                _elements.submitButton.gameObject.SetActive(true);
                return;
            }
            Submit();
        }

        private void Submit()
        {
            if (!_answered)
            {
                return;
            }
            ResponseTime = Time.timeAsDouble;
            RemoveListeners();
            TappedButton(0);
        }

        /// <summary>
        /// The line takes no answer once the response time has run out.
        /// </summary>
        public void HandleTimeout()
        {
            RemoveListeners();
        }

        private void Mark(Image mark, float value)
        {
            mark.gameObject.SetActive(true);
            mark.transform.position = new Vector3(LineLeft + (value - _item.numberLineMin) / (_item.numberLineMax - _item.numberLineMin) * _elements.line.rect.width,
                _elements.line.position.y, 0);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatNumberLineFeedbackProperties feedback = properties as EFMatNumberLineFeedbackProperties;
            Mark(_elements.correctMark, _item.value);
            RunAfterDelay(feedback.timingConfig.markDisplayTime, () =>
            {
                _elements.selectedMark.gameObject.SetActive(false);
                _elements.correctMark.gameObject.SetActive(false);
                done(this);
            }).Forget();
        }
    }

    public class EFMatNumberLineResponseViewConfig : ITaskViewConfig
    {
        public EFMatNumberlineTimingConfig timingConfig;
        public EFMatNumberLineDatasetItem itemConfig;
        public bool useSubmit;
    }

    /// <summary>
    /// The line (its drag area on it), its bounds' labels, the selected and correct marks, and
    /// the submit button.
    /// </summary>
    public class EFMatNumberLineResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public RectTransform line;
        public EFMatDragArea dragArea;
        public TMP_Text minLabel;
        public TMP_Text maxLabel;
        public Image selectedMark;
        public Image correctMark;
        public Button submitButton;
    }

    public class EFMatNumberLineResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            return (Config.timingConfig as EFMatNumberlineTimingConfig).responseTime;
        }

        protected override void OnTimeout()
        {
            (TaskView as EFMatNumberLineResponseView).HandleTimeout();
        }

        /// <summary>
        /// The answers, with the first touch and the response in seconds from the window's start.
        /// </summary>
        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            EFMatNumberLineResponseView view = TaskView as EFMatNumberLineResponseView;
            EFMatNumberLineResponderOutput output = ConstructBaseOutput<EFMatNumberLineResponderOutput>(sender);
            output.timedOut = _noResponseTimeout;
            output.firstAnswer = view.FirstAnswer;
            output.finalAnswer = output.selectedAnswer = view.FinalAnswer;
            output.firstClick = view.FirstClick < 0 ? -1 : view.FirstClick - _startTime;
            output.responseTime = _elapsedTime;
            return output;
        }
    }

    public class EFMatNumberLineResponderOutput : GeneralTaskResponderOutput
    {
        public bool timedOut;
        public float selectedAnswer;
        public float firstAnswer;
        public float finalAnswer;
        public double firstClick;
        public double responseTime;
    }
}
