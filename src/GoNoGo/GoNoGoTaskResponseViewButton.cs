/*
 * Wraps one serialized UI button so callers can add click handlers, clear them all and switch
 * whether it can be pressed.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace GoNoGo
{
    public class GoNoGoTaskResponseViewButton : MonoBehaviour
    {
        [SerializeField] private Button button;

        public void AddListeners(System.Action onClick)
        {
            // The action is wrapped in a new lambda, so only RemoveAllListeners can detach it.
            button.onClick.AddListener(() => onClick());
        }

        public void RemoveAllListeners()
        {
            button.onClick.RemoveAllListeners();
        }

        public void ToggleInteractable(bool enabled)
        {
            button.interactable = enabled;
        }
    }
}
