/*
 * The n-back trial's views. The stimulus view shows the picture at its size, under the current N,
 * through the presenter its elements are; its feedback hides the picture, marks the answer right
 * or wrong for the feedback time where feedback shows, and waits out the pause between pictures.
 * The response view's match and no-match buttons take one tap a picture; unanswered, it ends the
 * picture's window after the response time.
 */
using System;
using BGC.Audio;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace CoreNBack
{
    /// <summary>
    /// Shows one picture per trial and, as trial feedback, the right or wrong mark followed by the
    /// pause before the next picture.
    /// </summary>
    public class CoreNBackStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        public CoreNBackTaskConfig taskConfig;

        private CoreNBackStimulusViewElements _elements => Elements as CoreNBackStimulusViewElements;

        protected override bool DoPresent()
        {
            CoreNBackDatasetItem item = Config as CoreNBackDatasetItem;
            _elements.container.gameObject.SetActive(true);
            _elements.background.gameObject.SetActive(!taskConfig.disableBackgroundImage);
            // StimSizeScale, a double, is cast to float and applied to all three axes: 1.5 gives a
            // scale of (1.5, 1.5, 1.5).
            _elements.stimulus.transform.localScale = Vector3.one * (float)taskConfig.StimSizeScale;
            // The label is set before the picture shows, so it reads the item's N, e.g. "2-back"
            // for nLevel 2.
            _elements.UpdateNLevel(item.nLevel);
            _elements.Present(item.stimulus);
            return false;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // properties must be a CoreNBackTaskTrialResult, and the timing config a
            // CoreNBackTimingConfig, for the fields below to be read.
            CoreNBackTaskTrialResult result = properties as CoreNBackTaskTrialResult;
            CoreNBackTimingConfig timing = taskConfig.TimingConfig as CoreNBackTimingConfig;
            // The picture is hidden whether or not feedback shows; at most one mark appears, and
            // none when showFeedback is false.
            _elements.stimulus.gameObject.SetActive(false);
            _elements.feedbackCorrect.gameObject.SetActive(result.showFeedback && result.isCorrect);
            _elements.feedbackIncorrect.gameObject.SetActive(result.showFeedback && !result.isCorrect);
            // Without feedback the first wait is 0, so only the pause remains; with a linger of
            // 0.5 and a pause of 0.25, done is called after 0.75 seconds.
            RunAfterDelay(result.showFeedback ? timing.feedbackLingerDuration : 0, () =>
            {
                _elements.feedbackCorrect.gameObject.SetActive(false);
                _elements.feedbackIncorrect.gameObject.SetActive(false);
                // done is called only after the marks are hidden and the pause has run, so the
                // next picture never overlaps the feedback.
                RunAfterDelay(timing.itiAfterFeedback, () => done(this)).Forget();
            }).Forget();
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }

    /// <summary>
    /// The picture, its background and the current N, the marks of the feedback, and the sound
    /// sources a stimulus with a sound plays on.
    /// </summary>
    public class CoreNBackStimulusViewElements : MonoBehaviour, ITaskViewElements, nBackStimulusPresenter, INLevelUpdateListener
    {
        public Transform container;
        public Image background;
        public Image stimulus;
        public Text nLevel;
        public Image feedbackCorrect;
        public Image feedbackIncorrect;
        [SerializeField] private AudioSource _audioSource;
        /// <summary>
        /// The sound fields are set in the Unity inspector and exposed read-only below.
        /// </summary>
        [SerializeField] private BGCClipPlayer _clipPlayer;

        public AudioSource audioSource => _audioSource;
        public BGCClipPlayer clipPlayer => _clipPlayer;
        /// <summary>
        /// Reading or setting audioClip goes straight to the audio source's clip.
        /// </summary>
        public AudioClip audioClip { get => _audioSource.clip; set => _audioSource.clip = value; }
        public Color color { get => stimulus.color; set => stimulus.color = value; }
        public Sprite sprite { get => stimulus.sprite; set => stimulus.sprite = value; }
        /// <summary>
        /// color, sprite and material read and write the stimulus image directly.
        /// </summary>
        public Material material { get => stimulus.material; set => stimulus.material = value; }

        /// <summary>
        /// Sets the picture and its tint and shows it; a sound plays only when the stimulus has a
        /// clip, otherwise the source's previous clip is left in place but not played.
        /// </summary>
        public void Present(nBackStimulus nBackStimulus)
        {
            sprite = nBackStimulus.sprite;
            color = nBackStimulus.color;
            stimulus.gameObject.SetActive(true);
            if (nBackStimulus.audioClip != null)
            {
                audioClip = nBackStimulus.audioClip;
                audioSource.Play();
            }
        }

        public void UpdateNLevel(int level)
        {
            nLevel.text = $"{level}-back";
        }
    }

    public class CoreNBackResponseView : GeneralTaskResponseView
    {
        /// <summary>
        /// The indices handed to the base tap handler: 0 for the no-match button, 1 for the match
        /// button.
        /// </summary>
        public const int NoMatch = 0;
        public const int Match = 1;

        /// <summary>
        /// Seconds a picture waits for its answer.
        /// </summary>
        public float timeout;

        private CoreNBackResponseViewElements _elements => Elements as CoreNBackResponseViewElements;

        /// <summary>
        /// Buttons are enabled for each picture; if no tap comes within timeout seconds, they are
        /// disabled and the response ends without an answer.
        /// </summary>
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            EnableButtons(true);
            RunAfterDelay(timeout, () =>
            {
                EnableButtons(false);
                ResponseDone();
            }).Forget();
            return false;
        }

        protected override void AddListeners()
        {
            // Old handlers are removed first so repeated calls don't stack them and fire
            // TappedButton more than once per click.
            RemoveListeners();
            _elements.noMatchButton.onClick.AddListener(() => TappedButton(NoMatch));
            _elements.matchButton.onClick.AddListener(() => TappedButton(Match));
        }

        protected override void RemoveListeners()
        {
            _elements.noMatchButton.onClick.RemoveAllListeners();
            _elements.matchButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Running coroutines are cancelled and the buttons disabled before the base records the
        /// tap, so a picture takes a single answer.
        /// </summary>
        protected override void TappedButton(int index)
        {
            CancelCoroutines();
            EnableButtons(false);
            base.TappedButton(index);
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// Both buttons change together, so a picture never has only one of them usable.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            _elements.noMatchButton.interactable = enable;
            _elements.matchButton.interactable = enable;
        }
    }

    public class CoreNBackResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button noMatchButton;
        public Button matchButton;
    }
}
