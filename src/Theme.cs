using UnityEngine;

/// <summary>
/// The colours of the interface.
/// </summary>
public static class Theme
{
    public static class Interface
    {
        public static readonly Color InternalTextNormal = Color.black;
        public static readonly Color InternalTextHighlight = Color.blue;
    }
}
