namespace Chegss
{
    /// <summary>
    /// The Chegss module's downloaded archives.
    /// </summary>
    public class ChegssLibrary : ArchiveModuleLibrary
    {
        private static ChegssLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static ChegssLibrary Instance => _instance ??= new ChegssLibrary();

        private ChegssLibrary() : base("Chegss", ModuleType.Chegss)
        {
        }
    }
}
