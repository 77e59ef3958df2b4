using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RequireComponent guarantees the Button that subclasses fetch in Awake. button stays null until
/// then, so SetInteractable before Awake would throw.
/// </summary>
[RequireComponent(typeof(Button))]
public abstract class KeyboardKey : MonoBehaviour
{
    // Base abstract class for onscreen buttons that a user can input into an expected response.
    // "Input Keys" - ImageInputKey, LetterInputKey, etc.
    // Each class will inherit and must define what the key face will be (image, string, etc.)

    protected Button button;
    protected string name; // Does nothing; add extra data if wanted (key press action, log, etc.)

    public Button Button => button;
    public string Name => name;

    public void SetName(string name) {
        this.name = name;
    }

    public void SetInteractable(bool interactable) {
        button.interactable = interactable;
    }
}
