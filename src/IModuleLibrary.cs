using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.IO;
using Core.DownloadManager;
using Downloadable;

/// <summary>
/// A source of downloadable media modules (recordings, images) that stimuli read once their
/// archives are on disk. One library may serve several module types.
/// </summary>
public interface IModuleLibrary
{
    ModuleInfo[] AvailableModules { get; }

    /// <summary>
    /// What to download for one of the library's module types.
    /// </summary>
    List<IDownloadable> GetDownloadables(ModuleType moduleType);

    /// <summary>
    /// Moves the library's modules from where earlier versions kept them to the download cache.
    /// </summary>
    void PerformMigration();

    /// <summary>
    /// Moves a module kept under the data folder's Modules/&lt;path&gt; to the archive's shared
    /// cache entry, where processing the cached downloads finds it. Where the entry is there
    /// already, or no such folder, nothing moves.
    /// </summary>
    static void PerformSingleMigration(DownloadableArchive archive, params string[] path)
    {
        string source = DataManagement.PathForDataSubDirectory(path.Prepend("Modules").ToArray());
        string target = CacheUtility.GetCacheFilePath(string.Empty, archive.DownloadURL);
        if (Directory.Exists(source) && !Directory.Exists(target) && !File.Exists(target))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            Directory.Move(source, target);
        }
    }
}
