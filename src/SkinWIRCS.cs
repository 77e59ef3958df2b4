/*
 * Skin for the WIRCS skin type. Apply sets the camera background, then walks three
 * Inspector-filled lists of pairs in order, giving buttons a sprite, TextMeshPro labels a font and
 * images a colour. ControllerViewElements returns the ITaskViewElements component on the assigned
 * object.
 */
using System.Collections.Generic;
using BGC.UI.Panels;
using CoreSkin;
using CoreStyle;
using Storage;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkinWIRCS : MonoBehaviour, ISkin
{
    public SkinType SkinType { get; } = SkinType.WIRCS;

    public Camera _camera;

    public GameObject controllerViewElements;

    public Color backgroundColor = new Color(0.2941177f, 0.2941177f, 0.2941177f);

    public List<KVPDictionaryForSOs<Button, Sprite>> buttonSprite = new List<KVPDictionaryForSOs<Button, Sprite>>();

    public List<KVPDictionaryForSOs<TextMeshProUGUI, TMP_FontAsset>> textMeshProGUIFont = new List<KVPDictionaryForSOs<TextMeshProUGUI, TMP_FontAsset>>();

    public List<KVPDictionaryForSOs<Image, Color>> imageColors = new List<KVPDictionaryForSOs<Image, Color>>();

    public TMP_FontAsset buttonFont;

    public Sprite buttonImage;

    public Button[] buttons;

    public void Apply()
    {
        _camera.backgroundColor = backgroundColor;
        // Order matters: a pair that fails its null check returns from Apply entirely, so the rest
        // of this list and every later list stay unapplied.
        foreach (KVPDictionaryForSOs<Button, Sprite> kvp in buttonSprite)
        {
            if (buttonSprite == null)
            {
                return;
            }
            if (kvp.key == null || kvp.value == null)
            {
                return;
            }
            // Writes through the button's image property, which has to reference an Image.
            kvp.key.image.sprite = kvp.value;
        }
        foreach (KVPDictionaryForSOs<TextMeshProUGUI, TMP_FontAsset> kvp2 in textMeshProGUIFont)
        {
            if (textMeshProGUIFont == null)
            {
                return;
            }
            if (kvp2.value == null || kvp2.key == null)
            {
                return;
            }
            kvp2.key.font = kvp2.value;
        }
        foreach (KVPDictionaryForSOs<Image, Color> kvp3 in imageColors)
        {
            if (imageColors == null)
            {
                return;
            }
            if (kvp3.key == null || kvp3.value == null)
            {
                return;
            }
            // Overwrites the whole colour, alpha included.
            kvp3.key.color = kvp3.value;
        }
    }

    public ITaskViewElements ControllerViewElements()
    {
        return controllerViewElements.GetComponent<ITaskViewElements>();
    }
}
