using UnityEngine;
using UnityEngine.UI;

public class InputSlot : MonoBehaviour
{
    [SerializeField]
    private Image border;
    [SerializeField]
    private Image inputObject;
    [SerializeField]
    private Material defaultMaterial;

    public void SetBorderColor(Color color)
    {
        border.color = color;
    }

    public void SetInputObjectSprite(Sprite sprite, Material material = null)
    {
        inputObject.sprite = sprite;
        inputObject.preserveAspect = true;
        // Without a material the default material is used.
        if (material == null)
        {
            inputObject.material = defaultMaterial;
            inputObject.color = Color.white;
        }
        else
        {
            inputObject.material = material;
            inputObject.color = Color.white; // Light mode color - sets image at maximum visibility (white background = original color values)
        }

    }

    public void ClearObjectSprite()
    {
        // We want a blank screen for some tasks when there is no input object
        inputObject.sprite = null;
        // Color.clear hides the Image completely; SetInputObjectSprite with a material restores
        // white.
        inputObject.color = Color.clear;
    }
}
