using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LetterKeyboard : GenericKeyboard
{
    // Inherits and simplifies the functions of the Generic Keyboard, specifically for Letter keys
    [SerializeField]
    protected LetterInputKey inputKeyPrefab;

    public void InitializeInputKeys(IEnumerable<string> stimuli, Action<InputKey> keyPressAction)
    {
        int i = 0;
        foreach (string stimulus in stimuli)
        {
            var inputKey = Instantiate(inputKeyPrefab);
            // The caller's keyPressAction replaces the keyboard's own InputKey handler, so input
            // only grows if that action adds to it, and the auto-submit check counts input.
            inputKey.InitializeKey(keyPressAction, CheckAutoSubmitThreshold, stimulus, i++);
            keys.Add(inputKey);
        }
    }
}
