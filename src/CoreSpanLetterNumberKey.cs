/*
 * Forwards its serialized character to the callback supplied through InitializeKey whenever the
 * required Button is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class CoreSpanLetterNumberKey : MonoBehaviour
{
    // Key tied to returning a particular letter or number
    [SerializeField]
    private char keyGlyph;

    Action<char> keyPress;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Submit);
    }

    /// <summary>
    /// Must be called before any click, because Submit invokes keyPress directly.
    /// </summary>
    public void InitializeKey(Action<char> submit)
    {
        keyPress = submit;
    }

    private void Submit()
    {
        keyPress(keyGlyph);
    }
}
