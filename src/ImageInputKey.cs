using UnityEngine;
using UnityEngine.UI;
using System;

public class ImageInputKey : InputKey
{
    // Input Key object representing an image clickable by the player as an "input".
    // Stores the image the user inputted. EX. image string

    [SerializeField]
    protected Image keyFace;
    public Image KeyFace => keyFace;

    /// <summary>
    /// Caches the Button that KeyboardKey's RequireComponent guarantees; InitializeKey and
    /// SetInteractable use it, so both must run after Awake.
    /// </summary>
    private void Awake()
    {
        button = GetComponent<Button>();
    }

    public void InitializeKey(Action<InputKey> submitKey, Image stimulus, int id, params Action[] keyPressCallbacks) {
        this.submitKey = submitKey;
        // Registered before the extra callbacks, so the keyboard records the key before the
        // display update or the auto-submit check runs.
        button.onClick.AddListener(SubmitKey);
        foreach (var keyPressCallback in keyPressCallbacks) {
            button.onClick.AddListener(keyPressCallback.Invoke); // Add function calls to the button
        }
        SetKeyFace(stimulus);
        SetID(id);
    }

    /// <summary>
    /// Copies the sprite and material from the given Image rather than keeping the Image;
    /// preserveAspect keeps the sprite's proportions on the key.
    /// </summary>
    public void SetKeyFace(Image keyFace) {
        this.keyFace.sprite = keyFace.sprite;
        this.keyFace.material = keyFace.material;
        this.keyFace.preserveAspect = true;
    }

}
