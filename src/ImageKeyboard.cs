/*
 * Creates one image key per stimulus, numbered in order, and places each in the expanding layout,
 * starting with all keys disabled. Presses feed the inherited input list, and ImageInput returns
 * that list cast to image keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageKeyboard : GenericKeyboard
{
    // Inherits and simplifies the functions of the Generic Keyboard, specifically for image keys
    // also adds a function for tutorial movements
    [SerializeField]
    protected ImageInputKey inputKeyPrefab;
    public List<ImageInputKey> ImageInput => (ConvertInput());
    private Action updateDisplayCallback; // Holds the callback provided during initialization

    public void InitializeInputKeys(IEnumerable<Image> stimuli, Action updateDisplayCallback) {
        this.updateDisplayCallback = updateDisplayCallback;
        int i = 0;

        expandingLayoutGroup.ClearItems();

        foreach (var stimulus in stimuli) {
            var inputKey = Instantiate(inputKeyPrefab);
            // Listeners fire in this order: InputKey appends the key to input, the display
            // callback runs, then CheckAutoSubmitThreshold sees the new count.
            inputKey.InitializeKey(InputKey, stimulus, i++, updateDisplayCallback, CheckAutoSubmitThreshold);
            keys.Add(inputKey);
            expandingLayoutGroup.TryAddElement(inputKey.GetComponent<RectTransform>());
        }

        SetAllKeysInteractable(false);
    }

    private List<ImageInputKey> ConvertInput() {
        List<ImageInputKey> image_keys = new List<ImageInputKey>();
        foreach (var inputkey in input) {
            image_keys.Add((ImageInputKey)inputkey);
        }
        return image_keys;
    }

    public void TutorialTapKey(int index) {
        // Indexes outside keys are ignored; a valid one runs the same listeners as a real click.
        if ((index >= 0) && (index < keys.Count)) {
            keys[index].Button.onClick.Invoke();
        }
    }

}
