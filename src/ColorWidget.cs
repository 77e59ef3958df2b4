using UnityEngine;
using UnityEngine.UI;

///////////////////////////////////////////////////////////
/// <summary>
///   <para>Used to display a named color on the screen, as well as open a dialog to modify it.</para>
/// </summary>
public class ColorWidget : MonoBehaviour
{
    /// <summary>
    ///   <para>A reference to the label that dispays what the widget represents.</para>
    /// </summary>
    public Text label;
    /// <summary>
    ///   <para>A reference to the color on display in the dialog.</para>
    /// </summary>
    public Image colorSwatch;
    /// <summary>
    ///   <para>The button that opens the color picker when clicked.</para>
    /// </summary>
    public Button settingButton;
    /// <summary>
    ///   <para>A reference to the gameobject that renders the transparency portion of the color.</para>
    /// </summary>
    public RectTransform alphaSwatchFiller;

    public void SetColor(Color newColor)
    {
        // The swatch is drawn opaque, and alpha is shown by the filler instead. Its anchorMax y
        // equals alpha, so an alpha of 0.25 fills to a quarter of the height.
        Color opaqueColor = newColor;
        opaqueColor.a = 1f;
        colorSwatch.color = opaqueColor;
        alphaSwatchFiller.anchorMax = new Vector2(1f, newColor.a);
    }
}
