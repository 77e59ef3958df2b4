using UnityEngine;

namespace CoreSkin
{
    /// <summary>
    /// The base of the style assets (bars, panels, ...): each holds the values a skinner applies.
    /// </summary>
    public abstract class BaseStyle : ScriptableObject, IStyle
    {
    }
}
