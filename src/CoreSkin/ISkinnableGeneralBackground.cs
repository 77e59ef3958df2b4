/*
 * Skinnable background exposing its image and the task camera.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSkin
{
    public interface ISkinnableGeneralBackground : ISkinnable
    {
        Image BackgroundImage { get; }
        Camera TaskCamera { get; }
    }
}
