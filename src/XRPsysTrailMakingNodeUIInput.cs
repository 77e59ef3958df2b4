/*
 * Tracks whether the UI pointer is over this node and whether the XR trigger action or the left
 * mouse button is held. It raises OnPointerEnterAndPressed every frame in which both are true.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class XRPsysTrailMakingNodeUIInput : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Input")]
    [SerializeField] private InputActionProperty triggerAction;

    public bool isPressed = false;
    public bool isHovering = false;

    public event Action OnPointerEnterAndPressed;
    public event Action OnPointerExitEvent;

    public void OnPointerEnter(PointerEventData eventData)
    {
        isHovering = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isHovering = false;
    }

    private void OnEnable()
    {
        // The trigger action is enabled and disabled with this component, so it reads as pressed
        // only while the component is active.
        triggerAction.action?.Enable();
    }

    private void OnDisable()
    {
        triggerAction.action?.Disable();
    }

    private void Update()
    {
        // Either input source counts as a press, and a missing action or mouse is treated as not
        // pressed.
        isPressed = (triggerAction.action != null && triggerAction.action.IsPressed()) || (Mouse.current != null && Mouse.current.leftButton.isPressed);

        if (isPressed && isHovering)
        {
            // This fires on each frame that the press and hover last, not once per entry.
            OnPointerEnterAndPressed?.Invoke();
        }
    }
}
