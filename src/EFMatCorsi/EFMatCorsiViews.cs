/*
 * The block-tapping views and controller. The stimulus view shows the board and lights the block
 * its sequence names; its feedback marks a practice answer right or wrong (where it has the
 * practice marks), then waits out the pause between trials. The response view takes the taps on
 * the blocks, each lit as it is tapped, until there are as many as the sequence has blocks; its
 * reset button clears the taps so far. In drag mode the blocks are dragged across instead: each
 * block the drag passes over is a tap, and the drag's end answers with the taps made. The
 * controller runs the tasks its tasks builder makes from the stage's config.
 */
using System;
using System.Collections.Generic;
using CoreSequence;
using EFMat;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatCorsi
{
    public class EFMatCorsiTaskView : EFMatTaskView
    {
    }

    public class EFMatCorsiStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        public EFMatCorsiStimulusSet stimulusSet;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;

        private EFMatCorsiStimulusViewElements _elements => Elements as EFMatCorsiStimulusViewElements;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            Light(-1);
            return false;
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            Light((int)content);
        }

        public override void HideElement(string key)
        {
            Light(-1);
        }

        private void Light(int index)
        {
            for (int i = 0; i < _elements.blocks.Count; i++)
            {
                _elements.blocks[i].sprite = i == index ? stimulusSet.highlightedBlock : stimulusSet.block;
            }
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatCorsiFeedbackProperties feedback = properties as EFMatCorsiFeedbackProperties;
            Light(-1);
            if (practiceFeedbackElements == null)
            {
                RunAfterDelay(feedback.timingConfig.itiTime, () => done(this)).Forget();
                return;
            }
            practiceFeedbackElements.container.gameObject.SetActive(true);
            practiceFeedbackElements.correct.gameObject.SetActive(feedback.isCorrect);
            practiceFeedbackElements.incorrect.gameObject.SetActive(!feedback.isCorrect);
            RunAfterDelay(feedback.timingConfig.feedbackTime, () =>
            {
                practiceFeedbackElements.container.gameObject.SetActive(false);
                RunAfterDelay(feedback.timingConfig.itiTime, () => done(this)).Forget();
            }).Forget();
        }
    }

    /// <summary>
    /// The board's container and its blocks, block0 to block8.
    /// </summary>
    public class EFMatCorsiStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public List<Image> blocks;
    }

    public class EFMatCorsiResponseView : GeneralTaskResponseView, IEFMatCorsiResponseViewDelegate
    {
        public EFMatCorsiStimulusSet stimulusSet;
        public bool usingDragMode;

        private readonly List<int> _taps = new List<int>();
        private int _length;
        private ISequenceResponseHandle<List<int>> _handle;

        private EFMatCorsiResponseViewElements _elements => Elements as EFMatCorsiResponseViewElements;

        protected override bool DoPresent()
        {
            Close();
            return false;
        }

        protected override bool DoDismiss()
        {
            Close();
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            _length = (int)content;
            ResetItems();
            _elements.container.gameObject.SetActive(true);
        }

        public override void HideElement(string key)
        {
            Close();
        }

        /// <summary>
        /// The blocks take taps, or the drag area drags, once the response is asked for.
        /// </summary>
        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _handle = responseHandle as ISequenceResponseHandle<List<int>>;
            _elements.blocks.ForEach(block => block.interactable = !usingDragMode);
            _elements.dragArea.gameObject.SetActive(usingDragMode);
        }

        private void Close()
        {
            _handle = null;
            _elements.blocks.ForEach(block => block.interactable = false);
            _elements.dragArea.gameObject.SetActive(false);
            _elements.container.gameObject.SetActive(false);
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            for (int i = 0; i < _elements.blocks.Count; i++)
            {
                int index = i;
                _elements.blocks[i].onClick.AddListener(() => TappedItem(index));
            }
            _elements.resetButton.onClick.AddListener(ResetItems);
            _elements.dragArea.Dragged = DraggedOver;
            _elements.dragArea.Dropped = _ => Respond();
        }

        protected override void RemoveListeners()
        {
            _elements.blocks.ForEach(block => block.onClick.RemoveAllListeners());
            _elements.resetButton.onClick.RemoveAllListeners();
            _elements.dragArea.Dragged = null;
            _elements.dragArea.Dropped = null;
        }

        public void TappedItem(int index)
        {
            if (_handle == null)
            {
                return;
            }
            _taps.Add(index);
            _elements.blocks[index].image.sprite = stimulusSet.highlightedBlock;
            if (_taps.Count == _length)
            {
                Respond();
            }
        }

        public void ResetItems()
        {
            _taps.Clear();
            _elements.blocks.ForEach(block => block.image.sprite = stimulusSet.block);
        }

        /// <summary>
        /// A point of the drag over a block other than the last one tapped taps it.
        /// </summary>
        private void DraggedOver(Vector2 point)
        {
            int index = _elements.blocks.FindIndex(block =>
            {
                Rect rect = ((RectTransform)block.transform).rect;
                Vector3 center = block.transform.position;
                return Mathf.Abs(point.x - center.x) <= rect.width / 2 && Mathf.Abs(point.y - center.y) <= rect.height / 2;
            });
            if (index >= 0 && (_taps.Count == 0 || _taps[_taps.Count - 1] != index))
            {
                TappedItem(index);
            }
        }

        private void Respond()
        {
            ISequenceResponseHandle<List<int>> handle = _handle;
            _elements.blocks.ForEach(block => block.interactable = false);
            _elements.dragArea.gameObject.SetActive(false);
            _handle = null;
            handle?.Respond(new List<int>(_taps));
        }
    }

    /// <summary>
    /// The response's container with its reset button and drag area, and the board's blocks as
    /// buttons.
    /// </summary>
    public class EFMatCorsiResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public List<Button> blocks;
        public Button resetButton;
        public EFMatDragArea dragArea;
    }

    public class EFMatCorsiTaskController : EFMatGeneralTaskController
    {
        protected EFMatCorsiTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(EFMatCorsiTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatCorsiTasks { TaskConfig = _config.taskConfig, ViewElements = _config.viewElements };
        }
    }

    public class EFMatCorsiTaskControllerConfig
    {
        public EFMatCorsiTaskControllerViewElements viewElements;
        public EFMatCorsiTaskConfig taskConfig;
    }

    /// <summary>
    /// The scene's parts of a block-tapping stage: the task's frame, the board and the response,
    /// the practice marks, the tutorial, the practice's intro and the stimulus sets.
    /// </summary>
    public class EFMatCorsiTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public EFMatCorsiStimulusViewElements stimulusViewElements;
        public EFMatCorsiResponseViewElements responseViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public EFMatTutorialViewElements tutorialViewElements;
        public EFMatTutorialViewElements practiceIntroViewElements;
        public List<EFMatCorsiStimulusSet> stimulusSets;
    }
}
