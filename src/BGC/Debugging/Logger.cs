namespace BGC.Debugging
{
    /// <summary>
    /// The debug logger that files alias as Deb. No file calls it.
    /// </summary>
    public static class Logger { }
}
