namespace Stimuli.SpatialRelease
{
    /// <summary>
    /// The Coordinate Response module's downloaded archives.
    /// </summary>
    public class SpatialReleaseLibrary : ArchiveModuleLibrary
    {
        private static SpatialReleaseLibrary _instance;

        /// <summary>
        /// Created on first access, so every caller shares the same archives.
        /// </summary>
        public static SpatialReleaseLibrary Instance => _instance ??= new SpatialReleaseLibrary();

        private SpatialReleaseLibrary() : base("Coordinate Response", ModuleType.CoordinateResponse_EN, ModuleType.CoordinateResponse_SP, ModuleType.CoordinateResponse_GK)
        {
        }
    }
}
