using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UI.Keyboards;
using UnityEngine;

/// <summary>
/// Input keys append to input when tapped, and backspace, clear and submit act on that list.
/// Subclasses create the input keys and register them in keys.
/// </summary>
public abstract class GenericKeyboard : MonoBehaviour
{
    // Parent class of a keyboard. Holds the functions relating to the buttons (open/close, input, delete, submit, etc.)

    // Defines the functions and messages that hold multiple keyboard keys together and determines which keys are held in the keyboard.
    public enum KeyboardStatus { Closed, Open, MAX }

    [SerializeField]
    protected BackspaceKey backspaceKeyPrefab;
    [SerializeField]
    protected ClearKey clearKeyPrefab;
    [SerializeField]
    protected SubmitKey submitKeyPrefab;

    [SerializeField]
    protected AudioSource audioSource;
    [SerializeField]
    protected AudioClip keyTap;
    [SerializeField]
    protected AudioClip backTap;

    [SerializeField]
    protected CanvasGroup canvasGroup;
    [SerializeField]
    protected ExpandingLayoutGroup expandingLayoutGroup;
    [SerializeField]
    protected Animator keyboardAnimator;

    protected KeyFaceSet keyFaceSet;

    protected SubmitKey submitKey;
    protected ClearKey clearKey;
    protected BackspaceKey backspaceKey;

    protected List<InputKey> keys = new List<InputKey>();

    /// <summary>
    /// Hashed once so the animator parameter is not looked up by string on each call.
    /// </summary>
    protected int keyboardOpen = Animator.StringToHash("KeyboardOpen");

    protected KeyboardStatus status;
    public KeyboardStatus Status => status;

    protected Action<List<InputKey>> submitAction; // Set in InitializeCommandKeys

    /// <summary>
    /// Zero or below means auto submit is off.
    /// </summary>
    protected int autoSubmitThreshold = -1;

    protected List<InputKey> input = new List<InputKey>();
    public List<InputKey> Input => input;

    public int MaxElements => expandingLayoutGroup.MaxElements;

    protected void Awake()
    {
        // status starts as Closed, so this disables the keys without driving the animator.
        SetOpen(false);
    }

    public void InitializeCommandKeys(bool usingBackspace, bool usingClear, bool usingSubmit, Action<List<InputKey>> submitCallback, Action backspaceCallback = null, Action clearCallback = null) {
        if (usingBackspace) {
            if (backspaceCallback != null) {
                backspaceKey = Instantiate(backspaceKeyPrefab);
                backspaceKey.InitializeKey(BackspaceKey, backspaceCallback);
            } else {
                backspaceKeyPrefab.InitializeKey(BackspaceKey);
            }
        }
        if (usingClear) {
            if (clearCallback != null) {
                clearKey = Instantiate(clearKeyPrefab);
                clearKey.InitializeKey(ClearKey, clearCallback);
            } else {
                clearKeyPrefab.InitializeKey(ClearKey);
            }
        }

        if (usingSubmit) {
            if (submitCallback == null)
            {
                // A threshold of 1 makes the auto-submit check pass from the first input key press
                // onward.
                autoSubmitThreshold = 1;
                Debug.Log("Keyboard says: there is no submit callback.");
            }
            else {
                submitKey = Instantiate(submitKeyPrefab);
                submitKey.InitializeKey(SubmitKey);
                submitAction = submitCallback;
            }
        } else {
            // Reads the threshold as it is now, so this only reflects SetAutoSubmitThreshold if
            // that ran before this method.
            if (autoSubmitThreshold <= 0) {
                Debug.Log("Keyboard says: Submit button is off and auto submit is off. No way to submit!");
            }
            submitAction = submitCallback;
        }
        // Keys stay disabled until SetOpen(true).
        SetAllKeysInteractable(false);
    }

    public void InitializeKeyLayout(int maxRows, int maxColumns, Vector2 cellSize, Vector2 spacing) {
        expandingLayoutGroup.Initialize(maxRows, maxColumns, cellSize, spacing);
    }

    public void ClearInputKeys() {
        // Destroys the key objects as well as forgetting them; input is not cleared here.
        foreach (var key in keys) {
            Destroy(key.gameObject);
        }
        keys.Clear();
    }

    // What custom keyboard objects do: Button Click Functions
    protected void InputKey(InputKey inputKey) { // The "on click" function for any input key
        // Image keys run this as their submitKey action before their other listeners, so the
        // auto-submit check already counts the new key.
        input.Add(inputKey);
        audioSource.clip = keyTap;
        audioSource.Play();
    }

    protected void SubmitKey() { // The "on click" function for the submit key
        // The input list itself is passed, not a copy, so later taps and clears change what the
        // receiver holds.
        submitAction(input);
        audioSource.clip = keyTap;
        audioSource.Play();
    }

    protected void BackspaceKey() { // The "on click" function for the backspace key
        // On an empty list there is nothing to remove.
        if (input.Count > 0) {
            input.RemoveAt(input.Count - 1);
        }
        audioSource.clip = backTap;
        audioSource.Play();
    }

    protected void ClearKey() {
        // Empties the list in place, so any reference obtained through Input or submitAction sees
        // it empty too.
        input.Clear();
        audioSource.clip = backTap;
        audioSource.Play();
    }

    // The keyboard automatically submits on the (maxInput)th key press
    // If no submit button, it is required
    // Has a submit button, its optional (say using will submit at maxInput or on submit key press)
    public void SetAutoSubmitThreshold(int maxInput) {
        // For example, 4 submits on the fourth input key press. Zero or below disables auto
        // submit.
        autoSubmitThreshold = maxInput;
    }

    // The most basic check to submit or not given auto submit threshold and number of input keys pressed
    protected void CheckAutoSubmitThreshold() {
        // Uses >=, so every press at or past the threshold submits again with the same list. With
        // a threshold of 3, it fires on presses 3, 4 and 5 unless input is cleared.
        if (autoSubmitThreshold > 0 && (input.Count >= autoSubmitThreshold)) {
            submitAction?.Invoke(input);
        }
    }

    // The following open/close functions do nothing for keyboards that do not have animations
    // To remove any of these animations, simply leave the function body empty
    // Buttons and input are turned on or off here
    public void SetOpen(bool open) {
        // OpenKeyboardAnimation compares against the status from before this call, so status is
        // only written after it.
        if (open) {
            SetAllKeysInteractable(true);
            OpenKeyboardAnimation(true);
            status = KeyboardStatus.Open;
        } else {
            SetAllKeysInteractable(false);
            OpenKeyboardAnimation(false);
            status = KeyboardStatus.Closed;
        }
    }

    // Disables or enables input key keys and command keys (duplicate of SetInteractable function of input key)
    public void SetAllKeysInteractable(bool interactable) {
        // Null checks skip command keys this keyboard did not instantiate.
        if (submitKey != null) {
            submitKey.SetInteractable(interactable);
        }
        
        if (clearKey != null) {
            clearKey.SetInteractable(interactable);
        }
        if (backspaceKey != null) {
            backspaceKey.SetInteractable(interactable);
        }

        foreach (var key in keys) {
            key.SetInteractable(interactable);
        }
    }

    // Function for opening or closing animation
    protected void OpenKeyboardAnimation(bool open) {
        // Only touches the animator when status differs from the requested state, and updates
        // status itself.
        if (open && status != KeyboardStatus.Open) {
            status = KeyboardStatus.Open;
            keyboardAnimator.SetBool(keyboardOpen, open);
        } else if (!open && status != KeyboardStatus.Closed) {
            status = KeyboardStatus.Closed;
            keyboardAnimator.SetBool(keyboardOpen, open);
        }
    }

    public List<GameObject> GetInputKeyGameObjects() {
        // Returns a new list on each call.
        return keys.Select(k => k.gameObject).ToList();
    }
}
