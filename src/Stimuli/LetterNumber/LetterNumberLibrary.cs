namespace Stimuli.LetterNumber
{
    /// <summary>
    /// The Letter Number module's downloaded archives.
    /// </summary>
    public class LetterNumberLibrary : ArchiveModuleLibrary
    {
        private static LetterNumberLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static LetterNumberLibrary Instance => _instance ??= new LetterNumberLibrary();

        private LetterNumberLibrary() : base("Letter Number", ModuleType.LetterNumber)
        {
        }
    }
}
