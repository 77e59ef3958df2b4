namespace Stimuli.ER40
{
    /// <summary>
    /// The ER40 module's downloaded archives.
    /// </summary>
    public class ER40Library : ArchiveModuleLibrary
    {
        private static ER40Library _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static ER40Library Instance => _instance ??= new ER40Library();

        private ER40Library() : base("ER40", ModuleType.ER40)
        {
        }
    }
}
