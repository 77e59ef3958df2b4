using System;
using UnityEngine;
using UnityEngine.UI;

namespace BGC.UI.Dialogs
{
    /// <summary>
    /// The scene's modal dialog: a title, a message and its buttons over the screen. A click on a
    /// button hides it and hands that button's response to the callback.
    /// </summary>
    public class ModalDialog : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Ok and OKOnly are one mode under two names, as OkCancel and OKCancel are; a Message
        /// has the OK button too.
        /// </summary>
        public enum Mode
        {
            Ok,
            OkCancel,
            Message,
            OKOnly = Ok,
            OKCancel = OkCancel
        }

        /// <summary>
        /// Ok and OK are one response under two names; Other is the third button's.
        /// </summary>
        public enum Response
        {
            Ok,
            Cancel,
            Other,
            OK = Ok
        }

        private static ModalDialog instance;

        [SerializeField] private Text titleText;
        [SerializeField] private Text messageText;
        [SerializeField] private Button okButton;
        [SerializeField] private Button cancelButton;
        [SerializeField] private Button otherButton;

        private Action<Response> callback;

        private void Awake()
        {
            instance = this;
            okButton.onClick.AddListener(() => Respond(Response.Ok));
            cancelButton.onClick.AddListener(() => Respond(Response.Cancel));
            otherButton.onClick.AddListener(() => Respond(Response.Other));
        }

        public static void ShowSimpleModal(Mode mode, string title, string message, Action<Response> callback = null) =>
            ShowCustomSimpleModal(title, message, "OK", mode == Mode.OkCancel ? "Cancel" : "", "", callback);

        /// <summary>
        /// The buttons with a label show: the first answers Ok, the second Cancel, the third
        /// Other.
        /// </summary>
        public static void ShowCustomSimpleModal(string title, string message, string okLabel, string cancelLabel, string otherLabel, Action<Response> callback)
        {
            if (instance == null)
            {
                Debug.LogError($"No modal dialog in the scene to show \"{title}\"");
                return;
            }
            instance.titleText.text = title;
            instance.messageText.text = message;
            instance.callback = callback;
            Label(instance.okButton, okLabel);
            Label(instance.cancelButton, cancelLabel);
            Label(instance.otherButton, otherLabel);
            instance.gameObject.SetActive(true);
        }

        private static void Label(Button button, string label)
        {
            button.gameObject.SetActive(!string.IsNullOrEmpty(label));
            button.GetComponentInChildren<Text>(true).text = label;
        }

        private void Respond(Response response)
        {
            gameObject.SetActive(false);
            Action<Response> answered = callback;
            callback = null;
            answered?.Invoke(response);
        }
    }
}
