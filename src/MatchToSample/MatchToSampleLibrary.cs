namespace MatchToSample
{
    /// <summary>
    /// The Match To Sample module's downloaded archives.
    /// </summary>
    public class MatchToSampleLibrary : ArchiveModuleLibrary
    {
        private static MatchToSampleLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static MatchToSampleLibrary Instance => _instance ??= new MatchToSampleLibrary();

        private MatchToSampleLibrary() : base("Match To Sample", ModuleType.MatchToSample)
        {
        }
    }
}
