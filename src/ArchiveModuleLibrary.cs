using System;
using System.Collections.Generic;
using System.Linq;
using Downloadable;

/// <summary>
/// A module library whose module types each come as one downloaded archive, as ACTLibrary's does:
/// a type such as Digits_EN is the archive Digits_EN.zip, which earlier versions kept under the
/// data folder's Modules/Digits/EN.
/// </summary>
public abstract class ArchiveModuleLibrary : IModuleLibrary
{
    private const string BASE_ADDRESS = "https://downloads.example/PART/Modules";

    private static readonly Dictionary<string, string> Languages = new Dictionary<string, string>
    {
        ["EN"] = "English",
        ["SP"] = "Spanish",
        ["GK"] = "Greek",
    };

    private readonly Dictionary<ModuleType, DownloadableArchive> _archives;

    /// <summary>
    /// The library's module types, each shown as the name, followed by the language its type
    /// names, if any.
    /// </summary>
    protected ArchiveModuleLibrary(string name, params ModuleType[] moduleTypes)
    {
        _archives = moduleTypes.ToDictionary(type => type, type => new DownloadableArchive
        {
            URL = $"{BASE_ADDRESS}/{type}.zip",
            DisplayName = string.Join(" ", new[] { name }.Concat(Path(type).Skip(1).Select(part => Languages[part]))),
        });
    }

    public ModuleInfo[] AvailableModules => _archives.Select(pair => new ModuleInfo(pair.Value.DisplayName, pair.Key)).ToArray();

    /// <summary>
    /// Any module type that is not the library's throws.
    /// </summary>
    public List<IDownloadable> GetDownloadables(ModuleType moduleType) =>
        _archives.TryGetValue(moduleType, out DownloadableArchive archive)
            ? new List<IDownloadable> { archive }
            : throw new ArgumentOutOfRangeException(nameof(moduleType), moduleType, null);

    public void PerformMigration()
    {
        foreach (var pair in _archives)
        {
            IModuleLibrary.PerformSingleMigration(pair.Value, Path(pair.Key));
        }
    }

    private static string[] Path(ModuleType moduleType) => moduleType.ToString().Split('_');
}
