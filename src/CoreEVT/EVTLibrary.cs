namespace CoreEVT
{
    /// <summary>
    /// The Core EVT module's downloaded archives.
    /// </summary>
    public class EVTLibrary : ArchiveModuleLibrary
    {
        private static EVTLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static EVTLibrary Instance => _instance ??= new EVTLibrary();

        private EVTLibrary() : base("Core EVT", ModuleType.CoreEVT)
        {
        }
    }
}
