/*
 * Looks up styles by string key for each skinnable category: buttons, feedback, plain and complex
 * backgrounds, HUD bars, fonts, colors, images and image gradients. Each lookup returns an IStyle.
 */
using UnityEngine;

namespace CoreSkin
{
    /// <summary>
    /// Skin responsible for managing styles.
    /// </summary>
    public interface ISkin
    {
        IStyle GetButtonStyle(string key);
        IStyle GetFeedbackStyle(string key);
        IStyle GetBackgroundStyle(string key);
        IStyle GetComplexBackgroundStyle(string key);
        IStyle GetHUDBarStyle(string key);
        IStyle GetFontStyle(string key);
        IStyle GetColorStyle(string key);
        IStyle GetImageStyle(string key);
        IStyle GetImageGradientStyle(string key);
    }
}
