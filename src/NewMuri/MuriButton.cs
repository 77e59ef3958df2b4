/*
 * A response button of the NewMuri tasks: its label, the alphas it shows while it takes answers
 * and while it does not, and the key that answers for it. A click, or its key going down, raises
 * clickEvent while the button is active.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace NewMuri
{
    public class MuriButton : Button
    {
        public TMP_Text labelText;
        public TMP_Text keyLabelText;
        public float activeAlpha = 1f;
        public float inactiveAlpha = 1f;
        public UnityEvent clickEvent = new UnityEvent();

        private KeyCode _key = KeyCode.None;

        /// <summary>
        /// KeyCode.None answers with no key; showLabel shows the key beside the label.
        /// </summary>
        public void SetKeyInput(KeyCode key, bool showLabel)
        {
            _key = key;
            keyLabelText.text = showLabel ? $"({key})" : "";
        }

        /// <summary>
        /// An inactive button stays shown, at its inactive alpha, and takes no answer.
        /// </summary>
        public void SetButtonActive(bool active)
        {
            interactable = active;
            Color color = image.color;
            color.a = active ? activeAlpha : inactiveAlpha;
            image.color = color;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
            {
                clickEvent.Invoke();
            }
        }

        private void Update()
        {
            if (_key != KeyCode.None && interactable && Input.GetKeyDown(_key))
            {
                clickEvent.Invoke();
            }
        }
    }
}
