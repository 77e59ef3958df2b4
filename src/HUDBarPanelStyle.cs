/*
 * Style asset, created from the Skinning menu, that stores how a HUD bar panel looks: its mask,
 * gradient image, half-tone overlay, stroke and TextMeshPro label settings. It only holds values,
 * and other code reads them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSkin;
using CoreStyle;

[CreateAssetMenu(fileName = "HUDBarPanelStyle", menuName = "Skinning/HUD Bar Panel Style", order = 1)]
public class HUDBarPanelStyle : BaseStyle
{
    [Header("Panel Mask")]
    public Sprite maskImage;
    public Color maskColor;
    public bool UseMaskMesh;
    [Header("Gradient")]
    public Sprite gradientSprite;
    public Image.Type gradientImageTypeFace;
    public Color gradientSpriteColor = Color.white;
    public bool gradientImagekeepAspectRatio;
    [Header("Half Tone")]
    public Sprite halfToneSprite;
    public Image.Type halfToneTypeFace;
    public Color halfToneColor = Color.white;
    /// <summary>
    /// Defaults to 1, which leaves the sprite's own pixel density unchanged.
    /// </summary>
    public float halfTonePixelsPerUnitMultiplier = 1f;
    public bool halfToneKeepAspectRatio;
    public Material halfToneMaterial;
    public CoreUIGradient.Type halfToneGradientType;
    public CoreUIGradient.Blend halfToneBlendMode;
    public bool halfToneModifyVertices = true;
    /// <summary>
    /// Range limits only Inspector edits, so values set from code are not clamped.
    /// </summary>
    [Range(-1f, 1f)]
    public float halfToneOffset;
    [Range(0.1f, 10f)]
    public float halfToneZoom = 1f;
    public Gradient halfToneEffectGradient;
    [Header("Stroke")]
    public bool useStrokeMesh;
    public Sprite strokeSprite;
    public Image.Type strokeTypeFace;
    public Color strokeColor = Color.white;
    public bool strokeKeepAspectRatio;
    [Header("Label Text")]
    //TextMeshPro properties
    public TMP_FontAsset fontAsset;
    public Color vertexColor = Color.black;
    public FontStyles fontStyle;
    /// <summary>
    /// Size, min and max all default to 20, so with autoSize on the text stays at 20 until min and
    /// max are moved apart.
    /// </summary>
    public int fontSize = 20;
    [Min(0)]
    public int fontSizeMin = 20;
    [Min(0)]
    public int fontSizeMax = 20;
    public bool autoSize;
    public TextAlignmentOptions textAlignment;
    public TextWrappingModes textWrappingMode;
    public TextOverflowModes textOverflowMode;
    /// <summary>
    /// The default places the shadow one unit below the text, in black at half opacity.
    /// </summary>
    public Vector2 textShadowOffset = new Vector2(0f, -1f);
    public Color textShadowColor = new Color(0f, 0f, 0f, 0.5f);
    public TextureMappingOptions horizontalMapping;
    public TextureMappingOptions verticalMapping;
    public float lineOffset;
}
