/*
 * Style asset, created from the Skinning menu, that holds the look of a HUD bar: its sprite and
 * material, a CoreUIGradient overlay, the drop shadow colour and the offset of the bar's shadow or
 * underline. It stores values only.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSkin;
using CoreStyle;

[CreateAssetMenu(fileName = "HUDBarStyle", menuName = "Skinning/HUD Bar Style", order = 1)]
public class HUDBarStyle : BaseStyle
{
    //Gradient Image
    [Header("Gradient Image")]
    public Sprite sprite;
    public Image.Type typeFace;
    public bool keepAspectRatio;
    public Material material;

    //Core UI Gradient
    [Header("Core UI Gradient")]
    public CoreUIGradient.Type gradientType;
    public CoreUIGradient.Blend blendMode;
    [Range(-1f, 1f)]
    public float offset;
    public Gradient effectGradient;

    //Drop Shadow Effect Shadow
    [Header("HUD Drop Shadow")]
    public Color dropShadowColor = new Color(0f, 0f, 0f, 0.5f);

    public Color spriteColor = Color.white;

    [Range(0.01f, 1f)]
    public float pixelsPerUnitMultiplier = 1f;

    public bool modifyVertices = true;

    [Range(0.1f, 10f)]
    public float zoom = 1f;

    [Header("Bar Shadow/Underline")]
    public Vector2 shadowDistance = new Vector2(0f, -3f);

    public bool shadowUseGraphicAlpha = true;

    public Color shadowEffectColor = Color.black;

}
