namespace Stimuli.KnowledgeBuilder
{
    /// <summary>
    /// The Knowledge Builder module's downloaded archives.
    /// </summary>
    public class KnowledgeBuilderLibrary : ArchiveModuleLibrary
    {
        private static KnowledgeBuilderLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static KnowledgeBuilderLibrary Instance => _instance ??= new KnowledgeBuilderLibrary();

        private KnowledgeBuilderLibrary() : base("Knowledge Builder", ModuleType.KnowledgeBuilder)
        {
        }
    }
}
