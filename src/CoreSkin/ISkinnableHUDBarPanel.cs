/*
 * Skinnable HUD bar panel: base and stroke images, each with a mesh effect, a gradient image, a
 * halftone image with its gradient, and a TextMesh Pro text field.
 */
using CoreStyle;
using DorbeDex.UI;
using TMPro;
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableHUDBarPanel : ISkinnable
    {
        Image BaseImage { get; }
        PopzButtonMeshEffect BasePopzButtonMeshEffect { get; }
        Image GradientImage { get; }
        Image HalftoneImage { get; }
        CoreUIGradient HalftoneUIGradient { get; }
        Image StrokeImage { get; }
        PopzButtonMeshEffect StrokePopzButtonMeshEffect { get; }
        TMP_Text TextField { get; }
    }
}
