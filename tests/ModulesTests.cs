using System;
using System.IO;
using System.Linq;
using ACT;
using ACT.WordList;
using AVDAT;
using Core.DownloadManager;
using Downloadable;
using Launch;
using NAudio.Wave;
using Stimuli;
using Stimuli.DigitSequence;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The modules at start-up, the ACT library over its archive and the ACT stages.
    /// </summary>
    [Collection("PlayerLoop")]
    public class ModulesTests
    {
        private static void WriteWave(string path, int samples)
        {
            using var writer = new WaveFileWriter(path, WaveFormat.CreateIeeeFloatWaveFormat(44100, 1));
            writer.WriteSamples(Enumerable.Range(0, samples).Select(i => 0.1f * (float)Math.Sin(i * 0.1)).ToArray(), 0, samples);
        }

        /// <summary>
        /// The start migrates a module kept under Modules/Digits/EN into the cache entry of the
        /// English digits archive and processes it, before it runs the ACT battery, whose first
        /// stage no panel runs.
        /// </summary>
        [Fact]
        public void StartUpMovesAModuleIntoTheCacheAndTheLibraryServesIt()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string module = Path.Combine(folder, "Modules", "Digits", "EN");
            Directory.CreateDirectory(module);
            WriteWave(Path.Combine(module, "Digit_03.wav"), 300);

            Assert.Equal(1, Launcher.Main(new[] { DmccAxCptTests.Example("act.json"), "--out", folder }));

            Assert.False(Directory.Exists(module));
            var archive = DigitSequenceLibrary.Instance.GetDownloadables(ModuleType.Digits_EN).Single();
            Assert.True(File.Exists(Path.Combine(CacheUtility.GetCacheFilePath("", archive.DownloadURL), "Digit_03.wav")));
            Assert.True(DigitSequenceLibrary.Instance.GetDigitsAvailable(AVDATLanguage.English));
            Assert.Equal(300 + 2048, DigitSequenceLibrary.Instance.GetDigitClip(3, AVDATLanguage.English).ChannelSamples);
        }

        /// <summary>
        /// A Boston set's images by their file names, the red texture where one is missing, and a
        /// training word pair from its two WAV files.
        /// </summary>
        [Fact]
        public void TheActLibraryServesImagesAndWordPairsFromItsArchive()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            byte[] png = new byte[24];
            "\x89PNG".Select((c, i) => png[i] = (byte)c).ToArray();
            png[19] = 8;
            png[23] = 6;
            File.WriteAllBytes(Path.Combine(folder, "Boston05-Bench.png"), png);
            File.WriteAllBytes(Path.Combine(folder, "Boston12-Camel.png"), png);
            WriteWave(Path.Combine(folder, "1A-Cat.wav"), 2000);
            WriteWave(Path.Combine(folder, "1B-Dog.wav"), 3000);
            var archive = (DownloadableArchive)ACTLibrary.Instance.GetDownloadables(ModuleType.ACT).Single();
            Assert.True(archive.ProcessData(folder).Success);

            Texture2D[] images = ACTLibrary.Instance.GetBostonImages(ACTLibrary.Instance.GetBostonSetIndex("ADPR"), false).ToArray();
            Assert.Equal("Boston05-Bench red Boston12-Camel red", string.Join(" ", images.Take(4).Select(i => i.name)));
            Assert.Equal((8, 6), (images[0].width, images[0].height));

            var (first, second) = ACTLibrary.Instance.GetTrainingWordPairs(0).First();
            Assert.Equal(("1A-Cat", "1B-Dog"), (first.filename, second.filename));
            Assert.Equal(2000 + 2048, first.stream.ChannelSamples);
        }

        /// <summary>
        /// The three ACT stages read from their battery file and write back the same; the naming
        /// stage offers the library's sets and needs the ACT module.
        /// </summary>
        [Fact]
        public void TheActStagesRoundTripAndTheNamingStageNeedsTheActModule()
        {
            BatteryFile battery = BatteryFile.Load(DmccAxCptTests.Example("act.json"));

            var naming = Assert.IsType<WordListBostonImagesStageInfo>(battery.stages[0]);
            Assert.Equal(("ADPR", 2000), (naming.ImageSet, naming.MinRecordTime));
            Assert.IsType<EndTrialTypeContinueButton>(naming.EndTrialType);
            Assert.Equal("ranBostonNaming", Assert.IsType<AllowSkipType>(naming.SkipCheckType).RunTaskKey);
            Assert.Equal("Listen to each word.", Assert.IsType<WordListInstructionsStageInfo>(battery.stages[1]).Instructions);
            Assert.True(Assert.IsType<WordListMultipleChoiceStageInfo>(battery.stages[2]).Practice);
            string written = battery.Serialize().ToString();
            Assert.Equal(written, BatteryFile.Parse(written).Serialize().ToString());

            Assert.Equal(new[] { "ADPR", "CERAD", "R21", "All" }, WordListBostonImagesStageInfo.GetImageSetNames());
            var modules = new System.Collections.Generic.List<ModuleType>();
            naming.PopulateModuleTypes(modules);
            Assert.Equal(new[] { ModuleType.ACT }, modules);
        }
    }
}
