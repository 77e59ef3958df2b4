using Downloadable;

namespace TaskCore
{
    /// <summary>
    /// A gamified stage whose game scene is built from a downloaded environment.
    /// </summary>
    public interface IEnvironmentBundle
    {
        DownloadableAssetBundle EnvironmentAssetBundle { get; }
    }
}
