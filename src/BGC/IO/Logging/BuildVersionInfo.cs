namespace BGC.IO.Logging
{
    /// <summary>
    /// The build that wrote a log.
    /// </summary>
    public static class BuildVersionInfo
    {
        public static string GetBuildVersion() => typeof(BuildVersionInfo).Assembly.GetName().Version.ToString();
    }
}
