using System;
using UnityEngine;
using UnityEngine.UI;

public class CoreSpanLetterNumberKeyboard : MonoBehaviour
{
    // Defines the functions and messages that hold multiple keyboard keys together and determines which keys are held in the keyboard.
    public enum KeyboardStatus { Closed, OpenLetters, OpenNumbers, MAX }
    public KeyboardStatus status{ get; private set; }

    [SerializeField]
    CoreSpanLetterNumberKey[] keys;

    [SerializeField]
    GameObject letterPad;
    [SerializeField]
    GameObject numberPad;

    [SerializeField]
    Button lettersBackspaceKey;
    [SerializeField]
    Button lettersDoneKey;

    [SerializeField]
    Button numbersBackspaceKey;
    [SerializeField]
    Button numbersDoneKey;

    [SerializeField]
    AudioSource audioSource;
    [SerializeField]
    AudioClip keyTap;
    [SerializeField]
    AudioClip backTap;

    CanvasGroup keyboard;
    Animator keyboardAnimator;

    int keyboardOpen = Animator.StringToHash("KeyboardOpen");

    /// <summary>
    /// Works with backSpaceAmount and backSpaceLimit to cap consecutive deletions; a key press or
    /// Done lifts the cap.
    /// </summary>
    private bool canDelete = true; // Limits to one textbox backspace
    bool isOpen;
    public string text = "";
    private bool done = false; // Make sure task backend logic doesn't skip over play

    /// <summary>
    /// Number of deletions allowed between key presses. Zero or below disables backspace entirely.
    /// </summary>
    private int backSpaceLimit = 1;
    private int backSpaceAmount = 0;

    public Action doneCallback;
    public Action inputUpdateCallback;

    void Awake()
    {
        foreach (CoreSpanLetterNumberKey key in keys)
        {
            key.InitializeKey(KeyPressed);
        }
        lettersBackspaceKey.onClick.AddListener(BackspacePressed);
        numbersBackspaceKey.onClick.AddListener(BackspacePressed);
        lettersDoneKey.onClick.AddListener(DonePressed);
        numbersDoneKey.onClick.AddListener(DonePressed);
        keyboard = gameObject.GetComponent<CanvasGroup>();
        keyboardAnimator = gameObject.GetComponent<Animator>();
        // isOpen starts false, so this Close only hides the canvas and pads without driving the
        // animator.
        Close();
    }

    
    public void Config(int backSpaceLimit)
    {
        this.backSpaceLimit = backSpaceLimit;
    }
    
    private void Invisible(CanvasGroup cg)
    {
        cg.alpha = 0;
    }

    private void Visible(CanvasGroup cg)
    {
        cg.alpha = 1;
    }

    private void BackspacePressed()
    {
        // With a limit of 1 on "ABC", the first backspace gives "AB" and locks. Further presses do
        // nothing until another key or Done.
        if (text.Length > 0 && canDelete && (backSpaceLimit > 0))
        {
            backSpaceAmount++;
            text = text.Substring(0, text.Length - 1);
            if (backSpaceAmount == backSpaceLimit)
            {
                canDelete = false;
            }
        }
        // The sound and the update callback run even when nothing was deleted.
        audioSource.clip = backTap;
        audioSource.Play();
        
        if (inputUpdateCallback != null)
        {
            inputUpdateCallback();
        }
    }

    private void DonePressed()
    {
        canDelete = true;
        backSpaceAmount = 0;

        audioSource.clip = keyTap;
        audioSource.Play();
        // With a doneCallback set, done is never raised, so IsDone only reports Done presses when
        // no callback is assigned.
        if (doneCallback != null)
        {
            doneCallback();
        }
        else
        {
            done = true;
        } 
    }

    public void ResetDone()
    {
        if (done)
        {
            done = false;
        }
    }

    public bool IsDone()
    {
        if (done)
        {
            return true;
        }
        return false;
    }

    private void OpenKeyboard(bool openIt)
    {
        if (isOpen != openIt) // Safety check so animation does not break
        {
            isOpen = openIt;
            keyboardAnimator.SetBool(keyboardOpen, openIt);
        }

    }

    public void OpenLetters()
    {
        OpenKeyboard(true);
        letterPad.SetActive(true);
        numberPad.SetActive(false);
        Visible(keyboard); // Turns visblity back on at the open
        status = KeyboardStatus.OpenLetters;
        // Each opening starts from empty text and a cleared done flag.
        ResetText();
        ResetDone();
    }

    public void OpenNumbers()
    {
        OpenKeyboard(true);
        numberPad.SetActive(true);
        letterPad.SetActive(false);
        Visible(keyboard);
        status = KeyboardStatus.OpenNumbers;
        ResetText();
        ResetDone();
    }

    public void Close()
    {
        OpenKeyboard(false);
        Invisible(keyboard); // turns the visible back off at the close
        numberPad.SetActive(false);
        letterPad.SetActive(false);
        status = KeyboardStatus.Closed;
    }

    public void ResetText()
    {
        text = "";
    }

    private void KeyPressed(char c)
    {
        // Accounting for the first key press
        if (text.Length == 0)
        {
            // The loop below then finds c at index 0 and stops, so the first press adds exactly
            // one character.
            text += c.ToString();
        }
        // For subsequent key presses - checks against the entire recollection to ensure there is not a duplicate
        for (int i = 0; i < text.Length; i++)
        {
            // Duplicates are dropped: pressing A on "AB" leaves "AB".
            if (text[i] == c) // The input already exists, do nothing
            {
                break;
            }

            // Appending makes the next pass find c at the new end and break, so at most one
            // character is added. "AB" plus C gives "ABC".
            if (i == text.Length-1)
            {
                // With no stop hit yet, we can add to it without having reseted. Ordering is not enforced here!
                text += c.ToString();
            }
        }

        // Any key press, even a dropped duplicate, resets the backspace cap.
        backSpaceAmount = 0;
        canDelete = true;
        audioSource.clip = keyTap;
        audioSource.Play();

        if (inputUpdateCallback != null)
        {
            inputUpdateCallback();
        }
    }

    public char GetLastTypedChar()
    {
        if (text.Length > 0)
        {
            return (text[text.Length - 1]);
        }
        // '\0' stands for no input yet.
        return '\0';
    }

    public void TutorialPressBackspace()
    {
        // Tutorial presses go through the same handler, sounds and callbacks as real taps.
        BackspacePressed();
    }

    public void TutorialPressDone()
    {
        DonePressed();
    }

    public void TutorialPressKey(char key)
    {
        KeyPressed(key);
    }
}
