/*
 * Extension methods that set or read a uGUI Button's interactable flag, where setting it also
 * raises a static event that carries the button and the new value.
 */
using UnityEngine;
using UnityEngine.UI;
public static class ButtonExtensions
    {
        public static ButtonInteractableChangeHandler OnButtonInteractableChange;

        public static void SetInteractable(this Button button, bool value)
        {
            button.interactable = value;
            // Raised after the assignment, even when the value did not change.
            OnButtonInteractableChange?.Invoke(button, value);
        }

        public static bool GetInteractable(this Button button)
        {
            return button.interactable;
        }

        public delegate void ButtonInteractableChangeHandler(Button button, bool newValue);
    }
