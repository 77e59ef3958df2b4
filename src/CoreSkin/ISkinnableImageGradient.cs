/*
 * Skinnable image gradient: the gradient Image and its UI gradient.
 */
using CoreStyle;
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableImageGradient : ISkinnable
    {
        Image GradientImage { get; }
        CoreUIGradient UIGradient { get; }
    }
}
