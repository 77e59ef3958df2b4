/*
 * Backspace command key that runs each action given to InitializeKey on click; InitializeKey must
 * be called after Awake has fetched the Button.
 */
using System;
using UnityEngine.UI;

namespace UI.Keyboards
{
    public class BackspaceKey : CommandKey
    {
        private void Awake()
        {
            button = GetComponent<Button>();
        }

        public virtual void InitializeKey(params Action[] actions)
        {
            foreach (var action in actions)
            {
                button.onClick.AddListener(() => action());
            }
        }
    }
}
