namespace BGC.Audio
{
    /// <summary>
    /// How levels map to the output.
    /// </summary>
    public static class Calibration
    {
        /// <summary>
        /// Where the mapping of levels comes from: maximumUnaltered is the output at full volume
        /// with no calibration applied.
        /// </summary>
        public enum Source
        {
            maximumUnaltered
        }
    }
}
