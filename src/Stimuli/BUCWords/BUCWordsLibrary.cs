namespace Stimuli.BUCWords
{
    /// <summary>
    /// The BUC Words module's downloaded archives.
    /// </summary>
    public class BUCWordsLibrary : ArchiveModuleLibrary
    {
        private static BUCWordsLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static BUCWordsLibrary Instance => _instance ??= new BUCWordsLibrary();

        private BUCWordsLibrary() : base("BUC Words", ModuleType.BUC)
        {
        }
    }
}
