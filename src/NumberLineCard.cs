/*
 * Card on the number line; Initialize passes all its arguments to NumberLineCardIntitialize in its
 * base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberLineCard : NumberLineInteractableCard
{
    public void Initialize(string value, bool obfuscate, NumberLine numberLineReference, CardSize cardSize, bool submitModeActive, Sprite customCardImage)
    {
        this.NumberLineCardIntitialize(value, obfuscate, numberLineReference, cardSize, submitModeActive, customCardImage);
    }
}
