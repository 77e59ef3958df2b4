namespace Stimuli.LRTracks
{
    /// <summary>
    /// The LR Tracks module's downloaded archives.
    /// </summary>
    public class LRTracksLibrary : ArchiveModuleLibrary
    {
        private static LRTracksLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static LRTracksLibrary Instance => _instance ??= new LRTracksLibrary();

        private LRTracksLibrary() : base("LR Tracks", ModuleType.LR)
        {
        }
    }
}
