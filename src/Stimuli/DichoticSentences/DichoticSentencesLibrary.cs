namespace Stimuli.DichoticSentences
{
    /// <summary>
    /// The Dichotic Sentences module's downloaded archives.
    /// </summary>
    public class DichoticSentencesLibrary : ArchiveModuleLibrary
    {
        private static DichoticSentencesLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static DichoticSentencesLibrary Instance => _instance ??= new DichoticSentencesLibrary();

        private DichoticSentencesLibrary() : base("Dichotic Sentences", ModuleType.DichoticSentences_EN, ModuleType.DichoticSentences_SP)
        {
        }
    }
}
