namespace BGC.Parameters
{
    /// <summary>
    /// The name ParameterExtensions aliases. No file uses it.
    /// </summary>
    public static class AllowsSequence { }
}
