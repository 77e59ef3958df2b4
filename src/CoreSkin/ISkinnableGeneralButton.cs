/*
 * Skinnable general button exposing its Unity UI Button.
 */
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableGeneralButton : ISkinnable
    {
        Button Button { get; }
    }
}
