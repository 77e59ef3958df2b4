/*
 * Submit command key that, on click, runs the submit action and then the callback if one was
 * given, in the order they were registered.
 */
using System;
using UI.Keyboards;
using UnityEngine.Events;

namespace UI
{
    public class SubmitKey : CommandKey
    {
        protected Action submitInput;
        protected Action callback;

        private void Awake()
        {
            button = GetComponent<UnityEngine.UI.Button>();
        }

        /// <summary>
        /// Each call adds the listeners again, while the stored actions are overwritten.
        /// </summary>
        public void InitializeKey(Action submitInput, Action callback = null)
        {
            this.submitInput = submitInput;
            this.callback = callback;
            button.onClick.AddListener(submitInput.Invoke);
            if (callback != null)
                button.onClick.AddListener(callback.Invoke);
        }
    }
}
