/*
 * Maps each module type to the library object that serves it, and at startup prepares those
 * libraries and their downloads. Several module types share one library instance; for example, all
 * three CoordinateResponse languages map to the same SpatialRelease library. For that reason,
 * library-wide work is deduplicated, while per-type queries pass the module type so a shared
 * library can answer for each type separately. InitializeModules runs every migration first, then
 * gathers every module's downloadables and hands the combined list to the download manager in a
 * single call.
 */
using System.Collections.Generic;
using System.Linq;
using Core.DownloadManager;
using Downloadable;

/// <summary>
/// Initializes and manages the modules used in the application.
/// </summary>
public class ModulesInitializer {

    /// <summary>
    /// Created on the first read of Instance and reused after that, so the mapping below is built
    /// only once.
    /// </summary>
    private static ModulesInitializer _instance;
    public static ModulesInitializer Instance {
        get {
            if (_instance == null) {
                _instance = new ModulesInitializer();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The values are the libraries' own singletons, read when this object is constructed, so
    /// repeated keys hold the same reference.
    /// </summary>
    private readonly Dictionary<ModuleType, IModuleLibrary> _moduleLibraries = new() {
            {
                ModuleType.CoordinateResponse_EN, Stimuli.SpatialRelease.SpatialReleaseLibrary.Instance
            },
            {
                ModuleType.CoordinateResponse_SP, Stimuli.SpatialRelease.SpatialReleaseLibrary.Instance
            },
            {
                ModuleType.CoordinateResponse_GK, Stimuli.SpatialRelease.SpatialReleaseLibrary.Instance
            },
            {
                ModuleType.DichoticSentences_EN, Stimuli.DichoticSentences.DichoticSentencesLibrary.Instance
            },
            {
                ModuleType.DichoticSentences_SP, Stimuli.DichoticSentences.DichoticSentencesLibrary.Instance
            },
            {
                ModuleType.LR, Stimuli.LRTracks.LRTracksLibrary.Instance
            },
            {
                ModuleType.BKB, Stimuli.BKBSentences.BKBSentencesLibrary.Instance
            },
            {
                ModuleType.BUC, Stimuli.BUCWords.BUCWordsLibrary.Instance
            },
            {
                ModuleType.TENoise, Stimuli.PreBuiltNoise.PreBuiltNoiseLibrary.Instance
            },
            {
                ModuleType.Digits_EN, Stimuli.DigitSequence.DigitSequenceLibrary.Instance
            },
            {
                ModuleType.Digits_SP, Stimuli.DigitSequence.DigitSequenceLibrary.Instance
            },
            {
                ModuleType.ACT, ACT.ACTLibrary.Instance
            },
            {
                ModuleType.AVDAT_EN, AVDAT.AVDATLibrary.Instance
            },
            {
                ModuleType.AVDAT_SP, AVDAT.AVDATLibrary.Instance
            },
            {
                ModuleType.LetterNumber, Stimuli.LetterNumber.LetterNumberLibrary.Instance
            },
            {
                ModuleType.ER40, Stimuli.ER40.ER40Library.Instance
            },
            {
                ModuleType.KnowledgeBuilder, Stimuli.KnowledgeBuilder.KnowledgeBuilderLibrary.Instance
            },
            {
                ModuleType.CoreEVT, CoreEVT.EVTLibrary.Instance
            },
            {
                ModuleType.AudioAssessment, Stimuli.DichoticSentences.AudioAssessmentLibrary.Instance
            },
            {
                ModuleType.Narratives, Stimuli.DichoticSentences.NarrativesLibrary.Instance
            },
            {
                ModuleType.MatchToSample, MatchToSample.MatchToSampleLibrary.Instance
            },
            {
                ModuleType.Chegss, Chegss.ChegssLibrary.Instance
            }
            };

    /// <summary>
    /// Initializes the modules and processes cached downloads.
    /// </summary>
    public void InitializeModules() {
        // Perform migration on all unique IModuleLibraries
        foreach (IModuleLibrary library in _moduleLibraries.Values.Distinct()) {
            // Distinct removes repeated references, so a library shared by several module types
            // migrates only once, and every migration finishes before any downloadables are
            // requested below.
            library.PerformMigration();
        }

        // Collect all downloadables from all modules
        List<IDownloadable> allDownloadables = new List<IDownloadable>();

        // This loops over the keys rather than the distinct libraries, so a shared library is
        // asked once for each module type it serves. Null entries in the returned lists are
        // dropped before the list goes to the download manager.
        foreach (var kvp in _moduleLibraries) {
            var moduleType = kvp.Key;
            var library = kvp.Value;
            var downloadables = library.GetDownloadables(moduleType);
            allDownloadables.AddRange(downloadables.Where(x => x != null));
        }

        // Process cached downloads
        DownloadManager.Instance.ProcessCachedDownloads(allDownloadables);
    }

    /// <summary>
    /// The HashSet keeps one entry per library instance, so the returned list has no repeats even
    /// though the dictionary maps many keys to one library; its order is not tied to the
    /// dictionary's order.
    /// </summary>
    public List<IModuleLibrary> GetAllModuleLibraries() {
        HashSet<IModuleLibrary> libraries = new HashSet<IModuleLibrary>();
        foreach (var kvp in _moduleLibraries) {
            libraries.Add(kvp.Value);
        }
        return libraries.ToList();
    }

    /// <summary>
    /// An unmapped type throws KeyNotFoundException with a message naming that type.
    /// </summary>
    public IModuleLibrary GetModuleLibrary(ModuleType moduleType) {
        if (_moduleLibraries.TryGetValue(moduleType, out var library)) {
            return library;
        } else {
            throw new KeyNotFoundException($"Module library for {moduleType} not found.");
        }
    }

    /// <summary>
    /// The indexer also throws KeyNotFoundException for an unmapped type, but without the type in
    /// the message. Unlike InitializeModules, this returns the library's list unfiltered, so null
    /// entries stay in it.
    /// </summary>
    public List<IDownloadable> GetModuleDownloadables(ModuleType moduleType) {
        var library = _moduleLibraries[moduleType];
        return library.GetDownloadables(moduleType);
    }
}
