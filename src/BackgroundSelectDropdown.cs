/*
 * Swaps the background image whenever the dropdown selection changes. Option 0 clears the sprite
 * and uses a dark gray. Options 1 to 6 pick a picture sprite with a lighter gray tint. Any other
 * index falls back to the plain background and logs the value. The dropdown's option order must
 * match these case numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BackgroundSelectDropdown : MonoBehaviour
{
    [SerializeField] Image background;
    [SerializeField] Sprite room;
    [SerializeField] Sprite sunset;
    [SerializeField] Sprite sky;
    [SerializeField] Sprite castle;
    [SerializeField] Sprite fantasy;
    [SerializeField] Sprite autumn;

    /// <summary>
    /// 73/255 is about 0.29 gray for a plain fill, and 150/255 is about 0.59. Because an Image
    /// multiplies its sprite by its color, the lighter gray darkens pictures less.
    /// </summary>
    Color defaultBackgroundColor = new Vector4(73.0f / 255.0f, 73.0f / 255.0f, 73.0f / 255.0f, 1);
    Color pictureBackgroundColor = new Vector4(150.0f / 255.0f, 150.0f / 255.0f, 150.0f / 255.0f, 1);

    TMP_Dropdown dropdown;

    void Awake()
    {
        // Needs a TMP_Dropdown on the same GameObject; without one the next line throws.
        dropdown = GetComponent<TMP_Dropdown>();

        // The handler ignores the index the event passes and reads dropdown.value instead.
        dropdown.onValueChanged.AddListener(delegate { HandleDropDownValueChange(); });
    }

    void HandleDropDownValueChange()
    {
        switch (dropdown.value)
        {
            case 0: //No background
                background.sprite = null;
                background.color = defaultBackgroundColor;
                break;

            case 1: //Room
                background.sprite = room;
                background.color = pictureBackgroundColor;
                break;

            case 2: //Sunset
                background.sprite = sunset;
                background.color = pictureBackgroundColor;
                break;

            case 3: //Sky
                background.sprite = sky;
                background.color = pictureBackgroundColor;
                break;

            case 4: //Castle
                background.sprite = castle;
                background.color = pictureBackgroundColor;
                break;

            case 5: //Fantasy
                background.sprite = fantasy;
                background.color = pictureBackgroundColor;
                break;

            case 6: //Autumn
                background.sprite = autumn;
                background.color = pictureBackgroundColor;
                break;

            // Resets to the plain background so an out-of-range index never leaves a stale
            // picture.
            default: //Unknown value given
                background.sprite = null;
                background.color = defaultBackgroundColor;
                Debug.Log(string.Format("Dropdown value {0} not found.", dropdown.value));
                break;
        }
    }
}
