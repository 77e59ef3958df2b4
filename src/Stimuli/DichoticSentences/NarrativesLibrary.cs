namespace Stimuli.DichoticSentences
{
    /// <summary>
    /// The Narratives module's downloaded archives.
    /// </summary>
    public class NarrativesLibrary : ArchiveModuleLibrary
    {
        private static NarrativesLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static NarrativesLibrary Instance => _instance ??= new NarrativesLibrary();

        private NarrativesLibrary() : base("Narratives", ModuleType.Narratives)
        {
        }
    }
}
