namespace Stimuli.BKBSentences
{
    /// <summary>
    /// The BKB Sentences module's downloaded archives.
    /// </summary>
    public class BKBSentencesLibrary : ArchiveModuleLibrary
    {
        private static BKBSentencesLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static BKBSentencesLibrary Instance => _instance ??= new BKBSentencesLibrary();

        private BKBSentencesLibrary() : base("BKB Sentences", ModuleType.BKB)
        {
        }
    }
}
