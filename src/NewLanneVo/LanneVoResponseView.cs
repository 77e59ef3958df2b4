/*
 * The two choices of a trial, on two buttons: the first answers 1 and the second 2. They take a
 * tap while the response sequence shows them, and a tap answers its response step. The Simon
 * task's part of this class, beside its elements, shows the choices.
 */
using CoreSequence;
using NewMuri;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The task sets this on the view for each trial. Alongside the item and timing, it carries the
    /// keyboard config, the alpha values for enabled and disabled buttons, and the feedback
    /// settings.
    /// </summary>
    public class LanneVoResponseViewConfig : ITaskViewConfig
    {
        public LanneVoItemConfig itemConfig;
        public LanneVoTimingConfig timingConfig;
        public NewMuri.Core.GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
        public float enabledButtonAlpha;
        public float disabledButtonAlpha;
        public MuriFeedbackSettings feedbackSettings;
    }

    public partial class LanneVoResponseView : GeneralTaskResponseView
    {
        private LanneVoResponseViewElements _elements => Elements as LanneVoResponseViewElements;
        private LanneVoResponseViewConfig _config => Config as LanneVoResponseViewConfig;
        /// <summary>
        /// Held from OnSequenceResponseNeeded until the first tap. While it is null, a tap answers
        /// nothing.
        /// </summary>
        private ISequenceResponseHandle<int> _responseHandle;

        partial void ShowChoices();

        /// <summary>
        /// The buttons start disabled; the response sequence's show step enables them.
        /// </summary>
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowChoices();
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// Listeners are cleared first, so calling this twice still leaves one listener per button,
        /// and a tap answers only once.
        /// </summary>
        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.response1.onClick.AddListener(() => TappedButton(1));
            _elements.response2.onClick.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            _elements.response1.onClick.RemoveAllListeners();
            _elements.response2.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Both the key and the content are ignored: any show enables both buttons, and any hide
        /// disables them.
        /// </summary>
        public override void ShowElement(string key, object content = null)
        {
            EnableButtons(true);
        }

        public override void HideElement(string key)
        {
            EnableButtons(false);
        }

        /// <summary>
        /// If T is not int, the cast gives null and taps answer nothing.
        /// </summary>
        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _responseHandle = responseHandle as ISequenceResponseHandle<int>;
        }

        /// <summary>
        /// One tap answers the waiting step, drops the handle and disables the buttons. A second
        /// tap before the next OnSequenceResponseNeeded finds no handle, and the null-conditional
        /// call skips it.
        /// </summary>
        protected override void TappedButton(int index)
        {
            _responseHandle?.Respond(index);
            _responseHandle = null;
            EnableButtons(false);
        }

        private void EnableButtons(bool enable)
        {
            _elements.response1.interactable = enable;
            _elements.response2.interactable = enable;
        }
    }
}
