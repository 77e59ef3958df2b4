using UnityEngine;

[CreateAssetMenu(fileName = "New Letter Key Face Set", menuName = "Keyboard Key Face Set/Letter Key Face Set")]
public class LetterKeyFaceSet : KeyFaceSet
{
    // Stores the key faces to be used in a letter (string value) keyboard
    [SerializeField]
    private string[] keyFaces; // Allow an array of strings to be passed (array for the ability to shuffle it)
    /// <summary>
    /// Returns the serialized array itself, so shuffling it in place reorders the asset's data.
    /// </summary>
    public string[] KeyFaces => keyFaces;
}
