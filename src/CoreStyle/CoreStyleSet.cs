using UnityEngine;

namespace CoreStyle
{
    /// <summary>
    /// The set of styles that styled references apply to themselves by selector.
    /// </summary>
    public class CoreStyleSet : ScriptableObject
    {
    }
}
