namespace Stimuli.DichoticSentences
{
    /// <summary>
    /// The Audio Assessment module's downloaded archives.
    /// </summary>
    public class AudioAssessmentLibrary : ArchiveModuleLibrary
    {
        private static AudioAssessmentLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static AudioAssessmentLibrary Instance => _instance ??= new AudioAssessmentLibrary();

        private AudioAssessmentLibrary() : base("Audio Assessment", ModuleType.AudioAssessment)
        {
        }
    }
}
