/*
 * Serves prepared digit clips for English and Spanish from two downloadable archives through one
 * lazily created instance. It lists both modules, returns the matching archive for each module,
 * migrates earlier content, and reports a language as available when its archive has a folder. A
 * clip request finds Digit_NN.wav in that folder, loads it, RMS-standardizes it, applies a Hamming
 * window and centers it, and returns null if the file is missing or cannot be loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.Audio;
using BGC.Jobs;
using Downloadable;
using BGC.Audio.Filters;
using Windowing = BGC.Audio.Windowing;

namespace Stimuli.DigitSequence
{
    public class DigitSequenceLibrary : IModuleLibrary
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static DigitSequenceLibrary _instance;

        private readonly DownloadableArchive downloadableArchiveEnglish = new DownloadableArchive
        {
            URL = "https://downloads.example/PART/Modules/Digits.zip",
            DisplayName = "Sequence Digits English"
        };
        
        private readonly DownloadableArchive downloadableArchiveSpanish = new DownloadableArchive
        {
            URL = "https://downloads.example/PART/Modules/Digits_SP.zip",
            DisplayName = "Sequence Digits Spanish"
        };

        public static DigitSequenceLibrary Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DigitSequenceLibrary();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Builds a new array on each read.
        /// </summary>
        public ModuleInfo[] AvailableModules => new ModuleInfo[]
        {
            new ModuleInfo("Sequence Digits English", ModuleType.Digits_EN),
            new ModuleInfo("Sequence Digits Spanish", ModuleType.Digits_SP)
        };

        public List<IDownloadable> GetDownloadables(ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.Digits_EN:
                    return new List<IDownloadable> { downloadableArchiveEnglish };
                case ModuleType.Digits_SP:
                    return new List<IDownloadable> { downloadableArchiveSpanish };
                default:
                    // Module types other than the two digit modules are rejected.
                    throw new ArgumentOutOfRangeException(nameof(moduleType), moduleType, null);
            }
        }

        public void PerformMigration()
        {
            IModuleLibrary.PerformSingleMigration(downloadableArchiveEnglish, new[] { "Digits", "EN" }); // Move any content declared using the IModuleLibrary standards to the singleton location
            IModuleLibrary.PerformSingleMigration(downloadableArchiveSpanish, new[] { "Digits", "SP" }); // Move any content declared using the IModuleLibrary standards to the singleton location
        }

        public IBGCStream GetDigitClip(int digit, AVDAT.AVDATLanguage language)
        {
            return GetPreparedData(digit, language);
        }

        /// <summary>
        /// Languages other than English and Spanish always report false.
        /// </summary>
        public bool GetDigitsAvailable(AVDAT.AVDATLanguage language)
        {
            switch (language)
            {
                case AVDAT.AVDATLanguage.English:
                    return downloadableArchiveEnglish.FolderPath != null;
                case AVDAT.AVDATLanguage.Spanish:
                    return downloadableArchiveSpanish.FolderPath != null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Looks only in the top folder for a zero-padded name, so digit 5 becomes "Digit_05.wav",
        /// and returns the first match or null. Any exception, such as EnumerateFiles throwing on a
        /// null folder path when the archive has no folder, is swallowed and yields null.
        /// </summary>
        private string DigitFilePath(int digit, AVDAT.AVDATLanguage language)
        {
            try
            {
                // Every language other than Spanish picks the English folder here.
                string folderPath = language == AVDAT.AVDATLanguage.Spanish ? downloadableArchiveSpanish.FolderPath : downloadableArchiveEnglish.FolderPath;
                switch (language)
                {
                    case AVDAT.AVDATLanguage.English:
                        return Directory.EnumerateFiles(folderPath, $"Digit_{digit:D2}.wav", SearchOption.TopDirectoryOnly).FirstOrDefault();
                    case AVDAT.AVDATLanguage.Spanish:
                        return Directory.EnumerateFiles(folderPath, $"Digit_{digit:D2}.wav", SearchOption.TopDirectoryOnly).FirstOrDefault();
                    default:
                        // Serve English as default
                        UnityEngine.Debug.LogError($"Unknown language: {language}. Using English.");
                        // Unknown languages, such as the renderer's default MAX, log an error and
                        // retry as English.
                        return DigitFilePath(digit, AVDAT.AVDATLanguage.English);
                }
            }
            catch
            {
                // Ignored
            }

            return null;
        }

        /// <summary>
        /// Passed as both arguments to Center.
        /// </summary>
        private const int MONO_SILENT_SAMPLES = 1024;
        /// <summary>
        /// Window length in seconds; at 44100 Hz, (int)(0.02 * 44100) gives 882 samples.
        /// </summary>
        private const float WINDOW_DURATION = 0.02f;

        private IBGCStream GetPreparedData(int digit, AVDAT.AVDATLanguage language)
        {
            string path = DigitFilePath(digit, language);
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (!WaveEncoding.LoadBGCStream(path, out var sourceClip))
            {
                return null;
            }

            return sourceClip
                   .StandardizeRMS() // Like DSLS
                   .Window(Windowing.Function.Hamming, (int)(WINDOW_DURATION * sourceClip.SamplingRate)) // Parity with DSLS
                   .Center(MONO_SILENT_SAMPLES, MONO_SILENT_SAMPLES); // Like DSLS
        }
    }
}
