namespace BGC.Tools
{
    /// <summary>
    /// JSON helpers. The one file that names it (a using static line) calls none of them, so it
    /// holds none.
    /// </summary>
    public static class JsonUtilities { }
}
