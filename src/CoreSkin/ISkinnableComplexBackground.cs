/*
 * Skinnable complex background exposing image, gradient, aspect fitter, canvas group, overlay and
 * blur components, plus a setter for the skinned flag.
 */
using CoreStyle;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableComplexBackground : ISkinnable
    {
        Image BackgroundImage { get; }
        CoreUIGradient UIGradient { get; }
        AspectRatioFitter Fitter { get; }
        CanvasGroup CanvasGroup { get; }
        Image Overlay { get; }
        Image BlurImage { get; }

        void SetIsSkinnedFlag(bool skinned);
    }
}
