using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LetterInputKey : InputKey
{
    // Input Key object representing a letter clickable by the player as an "input".
    // Stores the letter the user inputted. EX. glyph/symbol string

    [SerializeField]
    protected TMP_Text keyFace;
    public TMP_Text KeyFace => keyFace;

    private void Awake()
    {
        button = GetComponent<Button>();
        // Replaces any inspector-assigned keyFace with the TMP_Text on this same GameObject.
        keyFace = GetComponent<TMP_Text>();
    }

    public void InitializeKey(Action<InputKey> submitKey, Action keyPressCallback, string stimulus, int id) {
        this.submitKey = submitKey;
        button.onClick.AddListener(SubmitKey);
        // keyPressCallback must not be null. It runs after SubmitKey, so the key is already handed
        // over when it fires.
        button.onClick.AddListener(keyPressCallback.Invoke);
        SetKeyFace(stimulus);
        SetID(id);
    }

    public void SetKeyFace(string keyFace) {
        this.keyFace.text = keyFace;
    }
}
