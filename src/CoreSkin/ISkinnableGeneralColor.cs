/*
 * Skinnable color element whose target is exposed as a GameObject.
 */
using UnityEngine;

namespace CoreSkin
{
    public interface ISkinnableGeneralColor : ISkinnable
    {
        GameObject Color { get; }
    }
}
