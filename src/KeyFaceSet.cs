using System.Collections.Generic;
using UnityEngine;

// The base class for any set of key faces as a scriptable object
// Child class will inherit and store some type of structure (array, dictionary)
// with generic or specific keys and values.
// EX. Dictionary<string, Image> number_keyfaces = new(); could key into a string key and image icon
// EX. Dictionary<int, string> number_string = new(); could key into an integer and string (ints to words)
// Used to transfer the intended expected values for keys in a keyboard to the keyboard
public abstract class KeyFaceSet : ScriptableObject
{
    /// <summary>
    /// Set per asset in the inspector and read back through Name.
    /// </summary>
    [SerializeField]
    private string name; // Some descriptor string

    public string Name => name;
}
