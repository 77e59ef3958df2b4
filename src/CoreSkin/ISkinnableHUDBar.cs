/*
 * Skinnable HUD bar: a shadow image, plus the top bar's image, gradient and shadow.
 */
using CoreStyle;
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableHUDBar : ISkinnable
    {
        Image Shadow { get; }
        Image TopBarImage { get; }
        CoreUIGradient TopBarGradient { get; }
        UnityEngine.UI.Shadow TopBarShadow { get; }
    }
}
