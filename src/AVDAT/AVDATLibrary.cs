namespace AVDAT
{
    /// <summary>
    /// The AVDAT module's downloaded archives.
    /// </summary>
    public class AVDATLibrary : ArchiveModuleLibrary
    {
        private static AVDATLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static AVDATLibrary Instance => _instance ??= new AVDATLibrary();

        private AVDATLibrary() : base("AVDAT", ModuleType.AVDAT_EN, ModuleType.AVDAT_SP)
        {
        }
    }
}
