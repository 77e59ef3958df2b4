using UnityEngine;

namespace CoreStyle
{
    /// <summary>
    /// The root of a styled hierarchy, whose resources come from the provider of its type.
    /// </summary>
    public class StyledRoot : MonoBehaviour
    {
        public enum ResourceProviderType
        {
            Default = 0,
            Adhd,
            AdhdNew
        }
    }
}
