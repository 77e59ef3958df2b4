using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Asset holding the Image faces for an image keyboard, created from the Keyboard Key Face Set
/// menu.
/// </summary>
[CreateAssetMenu(fileName = "New Image Key Face Set", menuName = "Keyboard Key Face Set/Image Key Face Set")]
public class ImageKeyFaceSet : KeyFaceSet
{
    // Stores the key faces to be used in an image keyboard
    [SerializeField]
    private Image[] keyFaces; // Allow an array of images to be passed
    /// <summary>
    /// Returns the serialized array itself, so changes made through it alter the asset's data.
    /// </summary>
    public Image[] KeyFaces => keyFaces;
}
