using UnityEngine;

namespace CoreStyle
{
    /// <summary>
    /// A colour gradient laid over a UI graphic: its direction, and how it blends with the
    /// graphic's own colour.
    /// </summary>
    public class CoreUIGradient : MonoBehaviour
    {
        public enum Type
        {
            Horizontal,
            Vertical
        }

        public enum Blend
        {
            Override,
            Add,
            Multiply
        }
    }
}
