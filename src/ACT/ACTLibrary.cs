/*
 * Provides, through one shared instance, the audio clips and images of the ACT module from the
 * folder of a single downloadable archive. Callers pass 0-based indexes, which are turned into
 * 1-based file numbers and matched by wildcard pattern in the folder's top level. Word-pair .wav
 * files and question or story .ogg files go through the same chain: scale to a fixed RMS, window,
 * Center, Normalize. For .ogg files the per-channel RMS is computed once for every .ogg in the
 * folder and cached under its full path, either up front on a worker thread or on first use.
 * Name-to-index tables and fixed orderings decide which word pairs and Boston images a stage
 * receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ACT;
using ACT.Utility;
using BGC.Audio;
using BGC.Mathematics;
using BGC.MonoUtility;
using NVorbis;
using UnityEngine;
using Windowing = BGC.Audio.Windowing;

namespace ACT
{
    /// <summary>
    /// Serves a single module type, ACT. Most lookups fail soft: they log and return null, 0 or a
    /// red texture instead of throwing.
    /// </summary>
    public class ACTLibrary : IModuleLibrary
    {
        private const string BASE_ADDRESS = "https://downloads.example/PART/Modules";
        /// <summary>
        /// Sample count passed to Center as both of its arguments for every processed clip.
        /// </summary>
        private const int MONO_SILENT_SAMPLES = 1024;
        /// <summary>
        /// Window length in seconds. At a 44100 Hz sampling rate this gives (int)(0.02 * 44100) =
        /// 882 samples.
        /// </summary>
        private const float WINDOW_DURATION = 0.02f;

        private static ACTLibrary _instance;

        /// <summary>
        /// Created on first access and then reused, so the RMS cache filled by one caller serves
        /// all later callers.
        /// </summary>
        public static ACTLibrary Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ACTLibrary();
                return _instance;
            }
        }

        // ReSharper disable once InconsistentlySynchronizedField
        private readonly Dictionary<string, double[]> rmsLookup;
        /// <summary>
        /// The archive whose folder holds every file this class loads; IsAvailable depends on its
        /// FolderPath.
        /// </summary>
        private readonly Downloadable.DownloadableArchive downloadableArchive;

        /// <summary>
        /// Every file lookup below searches only the top level of this folder.
        /// </summary>
        private string ActModuleDirectory => downloadableArchive.FolderPath;

        public ModuleInfo[] AvailableModules => new[] { new ModuleInfo("ACT Audio and Images", ModuleType.ACT) };

        public List<Downloadable.IDownloadable> GetDownloadables(ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.ACT:
                    // ACT is the only type served; any other value throws
                    // ArgumentOutOfRangeException.
                    return new List<Downloadable.IDownloadable> { downloadableArchive };
                default:
                    throw new ArgumentOutOfRangeException(nameof(moduleType), moduleType, null);
            }
        }

        public void PerformMigration()
        {
            // Delegates to the shared migration helper, passing this archive under the name "ACT".
            IModuleLibrary.PerformSingleMigration(downloadableArchive, "ACT");
        }

        /// <summary>
        /// GetOggData checks this same condition before it fills the RMS cache.
        /// </summary>
        public bool IsAvailable => ActModuleDirectory != null;

        /// <summary>
        /// Public indexes are 0-based and file numbers start at 1, so pair 0, word 1 is looked up
        /// as "1B-*.wav".
        /// </summary>
        public string GetWordPairPath(int pairIndex, int wordIndex) => WordPairFilePath(pairIndex + 1, wordIndex);
        public BGCStreamInfo GetWordPairTrack(int pairIndex, int wordIndex) => GetWordPairData(pairIndex + 1, wordIndex);

        // Questions
        public IBGCStream GetQuestionTrack(string questionName) => GetQuestionTrack(GetQuestionIndex(questionName));
        /// <summary>
        /// Index 0 becomes the prefix "Q1", which is matched as "Q1*.ogg".
        /// </summary>
        public IBGCStream GetQuestionTrack(int questionIndex) => GetOggData($"Q{questionIndex + 1}");

        // Stories
        public IBGCStream GetStoryTrack(string storyName) => GetStoryTrack(GetStoryIndex(storyName));
        /// <summary>
        /// Index 0 becomes the prefix "Story1", which is matched as "Story1*.ogg".
        /// </summary>
        public IBGCStream GetStoryTrack(int storyIndex) => GetOggData($"Story{storyIndex + 1}");

        // Boston Images
        public Texture2D GetBostonImage(int imageIndex) => GetBostonData(imageIndex + 1);
        /// <summary>
        /// Both image getters add 1, so index 0 loads the file numbered 01.
        /// </summary>
        public Texture2D GetNewBostonImage(int imageIndex) => GetNewBostonData(imageIndex+1);

        /// <summary>
        /// Stays true until the cache holds an entry. If no .ogg file could be measured, it remains
        /// true and every later fill scans the folder again.
        /// </summary>
        public bool NeedInitializeStory
        {
            get
            {
                lock (rmsLookup)
                    return rmsLookup.Count == 0;
            }
        }

        /// <summary>
        /// Fills the RMS cache on a worker thread. The count is checked again under the lock, so a
        /// fill already done by GetOggData is not repeated.
        /// </summary>
        public async Task InitializeStoryAsync() => await Task.Run(() =>
        {
            lock (rmsLookup)
            {
                if(rmsLookup.Count == 0)
                    FillRMSLookup();
            }
        });

        private string WordPairFilePath(int pairIndex, int wordIndex)
        {
            try
            {
                // wordIndex 0 maps to 'A' and 1 maps to 'B'. The "-*" lets any suffix follow the
                // number and letter.
                var pattern = $"{pairIndex}{(char)('A' + wordIndex)}-*.wav";
                // Returns the first match in enumeration order, or null when nothing matches. Any
                // exception, such as a null or missing folder, is swallowed and also yields null.
                return Directory.EnumerateFiles(ActModuleDirectory, pattern, SearchOption.TopDirectoryOnly).FirstOrDefault();
            }
            catch
            {
            }

            return null;
        }

        private BGCStreamInfo GetWordPairData(int pairIndex, int wordIndex)
        {
            var filePath = WordPairFilePath(pairIndex, wordIndex);
            if (string.IsNullOrEmpty(filePath))
                return null;

            // A file that fails to load yields null, the same as a missing file, so callers must
            // accept null entries.
            if (!WaveEncoding.LoadBGCStream(filePath, out var stream))
                return null;

            // Scales to RMS 0.0078125, then applies a Blackman-Harris window of WINDOW_DURATION
            // seconds, then Center and Normalize. GetOggData applies the identical chain.
            var mono = stream
                       .StandardizeRMS(0.0078125)
                       .Window(Windowing.Function.BlackmanHarris, (int)(WINDOW_DURATION * stream.SamplingRate))
                       .Center(MONO_SILENT_SAMPLES, MONO_SILENT_SAMPLES)
                       .Normalize(80.0, true);
            // The name is the file name without extension, e.g. "1A-xyz" for "1A-xyz.wav".
            return new BGCStreamInfo(Path.GetFileNameWithoutExtension(filePath), mono);
        }

        /// <summary>
        /// Both callers hold the rmsLookup lock while calling this. It computes one RMS value per
        /// channel from every sample of every top-level .ogg file.
        /// </summary>
        private void FillRMSLookup()
        {
            // Calculate RMS of all ogg files (per channel, all samples) and store in dictionary
            float[] readBuffer = new float[16384];
            foreach (var oggPath in Directory.EnumerateFiles(ActModuleDirectory, "*.ogg", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    // The true argument makes the reader close the opened file stream when it is
                    // disposed.
                    using (var oggInfo = new NVorbis.VorbisReader(File.OpenRead(oggPath), true))
                    {
                        int channelCount = oggInfo.Channels;
                        var monoAccumulator = Enumerable.Range(0, channelCount).Select(x => new StatsAccumulator()).ToArray();

                        int numRead;
                        // ReadSamples fills the buffer with interleaved samples. Position i +
                        // channel therefore holds that channel's value for frame i / channelCount.
                        while ((numRead = oggInfo.ReadSamples(readBuffer, 0, readBuffer.Length)) > 0)
                        {
                            for (int i = 0; i < numRead; i += channelCount)
                            {
                                for (int channel = 0; channel < channelCount; ++channel)
                                {
                                    var sample = readBuffer[i + channel];
                                    // Only squared values are accumulated, so each accumulator's
                                    // Mean is the mean square of its channel.
                                    monoAccumulator[channel].Append(sample * sample);
                                }
                            }
                        }

                        // Each RMS is the square root of the mean square; a stereo file whose
                        // frames are all (0.5, -0.5) stores {0.5, 0.5}. Keys are full paths from
                        // EnumerateFiles, the same form that OggFilePath returns.
                        rmsLookup[oggPath] = monoAccumulator.Select(x => Math.Sqrt(x.Mean)).ToArray();
                    }
                }
                catch (Exception e)
                {
                    // A failing file is logged and skipped with no cache entry. GetOggData then
                    // passes a null rms for it.
                    Debug.LogError($"Error calculating RMS for ogg file: {e}");
                }
            }
        }

        /// <summary>
        /// Returns the first file whose name starts with the prefix, or null when none matches.
        /// </summary>
        private string OggFilePath(string filePrefix) => Directory.EnumerateFiles(ActModuleDirectory, filePrefix + "*.ogg", SearchOption.TopDirectoryOnly).FirstOrDefault();

        /// <summary>
        /// filePrefix is e.g. "Q1", "Q2", "Story1", "Story2", etc. it must uniquely identify the file to open
        /// </summary>
        private IBGCStream GetOggData(string filePrefix)
        {
            // Fills the cache lazily when InitializeStoryAsync was not awaited first. The folder
            // check avoids scanning a null path.
            lock (rmsLookup)
            {
                if (rmsLookup.Count == 0 && ActModuleDirectory != null)
                    FillRMSLookup();
            }

            try
            {
                var path = OggFilePath(filePrefix);
                if (path == null)
                    throw new FileNotFoundException("Ogg file does not exist with prefix: " + filePrefix);

                // When the path is not in the cache, rms stays null and is passed to OggBGCStream
                // as null.
                rmsLookup.TryGetValue(path, out var rms);
                var ogg = new OggBGCStream(File.OpenRead(path), rms, true);

                return ogg
                       .StandardizeRMS(0.0078125)
                       .Window(Windowing.Function.BlackmanHarris, (int)(WINDOW_DURATION * ogg.SamplingRate))
                       .Center(MONO_SILENT_SAMPLES, MONO_SILENT_SAMPLES)
                       .Normalize(80.0, true);
            }
            catch (Exception e)
            {
                // Any failure, including a missing file, is logged and turned into the null return
                // below.
                Debug.LogError($"Error getting Ogg data: {e}");
            }

            return null;
        }

        /// <summary>
        /// {imageIndex:00} pads to two digits, so 1 gives "Boston01-*.png" and 12 gives
        /// "Boston12-*.png".
        /// </summary>
        private string BostonFilePath(int imageIndex) => Directory.EnumerateFiles(ActModuleDirectory, $"Boston{imageIndex:00}-*.png", SearchOption.TopDirectoryOnly).FirstOrDefault();

        private Texture2D GetBostonData(int imageIndex)
        {
            try
            {
                var filePath = BostonFilePath(imageIndex);
                if (filePath == null)
                    throw new FileNotFoundException($"Boston image file does not exist: \"Boston{imageIndex}-*.png\"");

                var bytes = File.ReadAllBytes(filePath);
                // The 4x4 size is a placeholder, because LoadImage resizes the texture to the
                // image. Its true argument marks the texture non-readable after upload.
                var texture = new Texture2D(4, 4);

                if (!texture.LoadImage(bytes, true))
                    throw new InvalidDataException("LoadImage failed for file: " + filePath);

                texture.name = Path.GetFileNameWithoutExtension(filePath);
                return texture;
            }
            catch (Exception e)
            {
                Debug.LogError($"Error getting Boston texture data (index {imageIndex}): {e}");
            }

            return Texture2D.redTexture;
        }

        /// <summary>
        /// Same two-digit numbering as BostonFilePath, but over the NewBoston file family.
        /// </summary>
        private string NewBostonFilePath(int imageIndex) => Directory.EnumerateFiles(ActModuleDirectory, $"NewBoston{imageIndex:00}-*.png", SearchOption.TopDirectoryOnly).FirstOrDefault();

        private Texture2D GetNewBostonData(int imageIndex)
        {
            try
            {
                var filePath = NewBostonFilePath(imageIndex);
                if (filePath == null)
                    throw new FileNotFoundException($"Boston image file does not exist: \"NewBoston{imageIndex}-*.png\"");

                var bytes = File.ReadAllBytes(filePath);
                var texture = new Texture2D(4, 4);

                if (!texture.LoadImage(bytes, true))
                    throw new InvalidDataException("LoadImage failed for file: " + filePath);

                texture.name = Path.GetFileNameWithoutExtension(filePath);
                return texture;
            }
            catch (Exception e)
            {
                Debug.LogError($"Error getting New Boston texture data (index {imageIndex}): {e}");
            }

            return Texture2D.redTexture;
        }

        public ACTLibrary()
        {
            // The cache starts empty, which NeedInitializeStory reads as "not yet initialized".
            rmsLookup = new Dictionary<string, double[]>();

            downloadableArchive = new Downloadable.DownloadableArchive
            {
                URL = $"{BASE_ADDRESS}/ACT.zip",
                DisplayName = "ACT Audio and Images",
            };
        }

        #region Names and Indexes

        /// <summary>
        /// Maps question names to 0-based indexes. GetQuestionTrack adds 1, so "Movies" (7) plays
        /// prefix "Q8".
        /// </summary>
        private readonly Dictionary<string, int> questionNames = new Dictionary<string, int>()
        {
            {  "Presidents", 0 },
            {  "Panama", 1 },
            {  "Labor Day", 2 },
            {  "King", 3 },
            {  "Clothes", 4 },
            {  "Envelope", 5 },
            {  "Borrow", 6 },
            {  "Movies", 7 },
        };

        /// <summary>
        /// "Anna Thompson" (0) plays prefix "Story1" and "Robert Miller" (1) plays "Story2".
        /// </summary>
        private readonly Dictionary<string, int> storyNames = new Dictionary<string, int>()
        {
            {  "Anna Thompson", 0 },
            {  "Robert Miller", 1 },
        };

        /// <summary>
        /// The index chosen here selects a row in both wordPairTrainOrders and
        /// wordPairRecallOrders.
        /// </summary>
        private readonly Dictionary<string, int> wordPairOrderNames = new Dictionary<string, int>()
        {
            {  "Set 1", 0 },
            {  "Set 2", 1 },
            {  "Set 3", 2 },
            {  "Recall Delayed", 3 },
        };

        /// <summary>
        /// Each row is a permutation of word pairs 0 to 7, giving the order pairs are played in
        /// training.
        /// </summary>
        private readonly int[][] wordPairTrainOrders =
        {
            new int[] { 0, 1, 2, 3, 4, 5, 6, 7 },
            new int[] { 4, 7, 5, 6, 3, 0, 2, 1 },
            new int[] { 1, 2, 3, 4, 7, 6, 5, 0 },
            new int[] { 4, 0, 3, 7, 1, 2, 5, 6 },
        };

        /// <summary>
        /// Recall order for each set; row 3 is identical to training row 3.
        /// </summary>
        private readonly int[][] wordPairRecallOrders =
        {
            new int[] { 6, 5, 4, 1, 7, 0, 3, 2 },
            new int[] { 7, 1, 0, 3, 4, 2, 6, 5 },
            new int[] { 5, 6, 1, 0, 2, 3, 4, 7 },
            new int[] { 4, 0, 3, 7, 1, 2, 5, 6 },
        };

        /// <summary>
        /// The index chosen here selects a row of bostonSetOrder.
        /// </summary>
        private readonly Dictionary<string, int> bostonSetNames = new Dictionary<string, int>()
        {
            {  "ADPR", 0 },
            {  "CERAD", 1 },
            {  "R21", 2 },
            {  "All", 3 },
        };

        /// <summary>
        /// Image indexes are 0-based here and become file numbers after GetBostonImage adds 1. Row
        /// 2 is 0 to 22 without 4 and 7 (21 images); row 3 is all 23.
        /// </summary>
        private readonly int[][] bostonSetOrder =
        {
            new[] { 4, 7, 11, 12, 13, 17, 19, 20, 21, 22 },
            new[] { 0, 1, 2, 3, 5, 6, 8, 9, 10, 12, 14, 15, 16, 18, 21 },
            Enumerable.Range(0, 23).Where(i => i != 4 && i != 7).ToArray(),
            Enumerable.Range(0, 23).ToArray(),
        };

        /// <summary>
        /// An unknown name is logged and falls back to index 0, the first question. The story,
        /// order and Boston set lookups below behave the same way.
        /// </summary>
        public int GetQuestionIndex(string questionName)
        {
            if (questionNames.TryGetValue(questionName, out var idx))
                return idx;

            Debug.LogError("Unknown question name: " + questionName);
            return 0;
        }

        public IEnumerable<string> GetQuestionNames() => questionNames.Keys;

        public int GetStoryIndex(string storyName)
        {
            if (storyNames.TryGetValue(storyName, out var idx))
                return idx;

            Debug.LogError("Unknown story name: " + storyName);
            return 0;
        }

        public IEnumerable<string> GetStoryNames() => storyNames.Keys;

        public int GetWordPairOrderIndex(string wordPairOrderName)
        {
            if (wordPairOrderNames.TryGetValue(wordPairOrderName, out var idx))
                return idx;

            Debug.LogError("Unknown word pair order name: " + wordPairOrderName);
            return 0;
        }

        public IEnumerable<string> GetWordPairOrderNames() => wordPairOrderNames.Keys;

        /// <summary>
        /// Lazy iterator: each step loads and processes both .wav files of one pair, and an
        /// out-of-range index yields nothing. Either element can be null when its file is missing
        /// or fails to load.
        /// </summary>
        public IEnumerable<(BGCStreamInfo, BGCStreamInfo)> GetTrainingWordPairs(int wordPairOrderIndex)
        {
            if (wordPairOrderIndex >= 0 && wordPairOrderIndex < wordPairTrainOrders.Length)
            {
                var train = wordPairTrainOrders[wordPairOrderIndex];
                foreach (var entry in train)
                {
                    var pair1 = GetWordPairTrack(entry, 0);
                    var pair2 = GetWordPairTrack(entry, 1);

                    yield return (pair1, pair2);
                }
            }
        }

        public IEnumerable<(BGCStreamInfo, string)> GetRecallWords(int wordPairOrderIndex)
        {
            if (wordPairOrderIndex >= 0 && wordPairOrderIndex < wordPairTrainOrders.Length)
            {
                var recall = wordPairRecallOrders[wordPairOrderIndex];
                foreach (var entry in recall)
                {
                    var pair1 = GetWordPairTrack(entry, 0);
                    // The second element is not audio, only word B's file name without extension.
                    // It is null when no file matches.
                    var pair2 = Path.GetFileNameWithoutExtension(GetWordPairPath(entry, 1));

                    yield return (pair1, pair2);
                }
            }
        }

        public IEnumerable<string> GetBostonSetNames() => bostonSetNames.Keys;

        public int GetBostonSetIndex(string bostonSetName)
        {
            if (bostonSetNames.TryGetValue(bostonSetName, out var idx))
                return idx;

            Debug.LogError("Unknown Boston set name: " + bostonSetName);
            return 0;
        }

        /// <summary>
        /// Lazy: each step reads and decodes one PNG. useNewImages switches between the NewBoston
        /// and Boston files while using the same index list.
        /// </summary>
        public IEnumerable<Texture2D> GetBostonImages(int bostonSetIndex, bool useNewImages)
        {
            for (var i = 0; i < bostonSetOrder[bostonSetIndex].Length; i++)
                yield return useNewImages ? GetNewBostonImage(bostonSetOrder[bostonSetIndex][i]) : GetBostonImage(bostonSetOrder[bostonSetIndex][i]);
        }

        #endregion

        /// <summary>
        /// Pairs a processed clip with its source file name without extension.
        /// </summary>
        public class BGCStreamInfo
        {
            public readonly string filename;
            public readonly IBGCStream stream;

            public BGCStreamInfo(string filename, IBGCStream stream)
            {
                this.filename = filename;
                this.stream = stream;
            }
        }
    }
}
