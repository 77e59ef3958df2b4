/*
 * Tests audio stimuli and their levels: dichotic ear levels, a digit-sequence renderer built from
 * an archive of generated WAV clips, a custom import read from disk, and JSON round trips.
 * NewFolder points the static Application.persistentDataPath at a fresh temporary root, so any
 * test that writes files must call it before the stimuli look for them. WriteWave gives each clip
 * a known length, which lets the rendered sample count be checked exactly.
 */
using System;
using System.IO;
using System.Linq;
using BGC.Audio;
using BGC.Parameters;
using BGC.Parameters.Exceptions;
using Downloadable;
using NAudio.Wave;
using Stimuli;
using Stimuli.Custom;
using Stimuli.DigitSequence;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class AudioStimulusTests
    {
        private static T Read<T>(string json) where T : IPropertyGroup, new() => StimulusParameterTests.Read<T>(json);

        /// <summary>
        /// Returns the subfolder, while persistentDataPath is set to its random parent. Files
        /// written here are then found relative to that root.
        /// </summary>
        private static string NewFolder(params string[] path)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Application.persistentDataPath = folder;
            folder = Path.Combine(folder, Path.Combine(path));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A mono WAV file of the given length, a sine of a tenth of full scale.
        /// </summary>
        private static void WriteWave(string path, int samples)
        {
            // A sample rate of 44100 mono is why a 10 ms gap is 441 samples below.
            using var writer = new WaveFileWriter(path, WaveFormat.CreateIeeeFloatWaveFormat(44100, 1));
            writer.WriteSamples(Enumerable.Range(0, samples).Select(i => 0.1f * (float)Math.Sin(i * 0.1)).ToArray(), 0, samples);
        }

        /// <summary>
        /// The whole stream is read in one call, and the test asserts that the call filled every
        /// interleaved sample.
        /// </summary>
        private static float[] Samples(IBGCStream stream)
        {
            var data = new float[stream.ChannelSamples * stream.Channels];
            Assert.Equal(data.Length, stream.Read(data, 0, data.Length));
            return data;
        }

        [Fact]
        public void ADichoticLevelGivesTheLouderLevelToTheLeadingEar()
        {
            IStimulusLevel Level(string ear, string softer) => Read<DichoticStimulusLevel>(
                @"{""Louder Ear"": {""Type"": """ + ear + @"""}, ""Louder Ear Level"": {""Type"": ""FixedLouderEarLevel"", ""Value"": 60},
                   ""Softer Ear Level"": " + softer + "}");

            // A ratio of 15 puts the softer ear 15 below the louder 60, giving 45. The tuple is
            // ordered left then right, so a louder right ear swaps it. A disabled softer ear gives
            // negative infinity.
            Assert.Equal((60.0, 45.0), Level("Left", @"{""Type"": ""RatioSofterEarLevel"", ""Value"": 15}").GetStimulusLevels());
            Assert.Equal((45.0, 60.0), Level("Right", @"{""Type"": ""RatioSofterEarLevel"", ""Value"": 15}").GetStimulusLevels());
            Assert.Equal((double.NegativeInfinity, 60.0), Level("Right", @"{""Type"": ""DisabledSofterEarLevel""}").GetStimulusLevels());
        }

        [Fact]
        public void ADigitRendererJoinsTheArchivesClipsWithTheGapsSilenceAndVerifiesItsSequence()
        {
            string folder = NewFolder("Digits");
            foreach (int digit in new[] { 1, 2, 3, 4, 5, 6, 8, 9 })
            {
                // Each digit's clip length is 100 times the digit, so 3 is 300 samples long.
                WriteWave(Path.Combine(folder, $"Digit_{digit:D2}.wav"), 100 * digit);
            }
            var archive = (DownloadableArchive)DigitSequenceLibrary.Instance.GetDownloadables(ModuleType.Digits_EN).Single();
            Assert.True(archive.ProcessData(folder).Success);

            var stimulus = Read<DigitSequenceStimulus>(
                @"{""Digit Count"": {""Type"": ""FixedDigitCount"", ""Value"": 4}, ""InterDigit Interval Duration"": {""Type"": ""FixedInterDigitInterval"", ""Value"": 10}}");
            Assert.True(stimulus.GetHasRequiredModules());
            var renderer = (DigitSequenceRenderer)stimulus.ConstructSound();
            // The language is set on the renderer before the stream is built.
            renderer.digitLanguage = AVDAT.AVDATLanguage.English;
            float[] samples = Samples(renderer.BuildStream(true));

            int[] sequence = renderer.GetSequence().ToArray();
            Assert.Equal(4, sequence.Distinct().Count());
            // Each clip is padded by 1024 silent samples on both sides; the gaps are 10 ms, 441 samples.
            int[] clipLengths = sequence.Select(digit => 100 * digit + 2048).ToArray();
            // Example for the digits 1, 2, 3, 4: the clips are 2148 + 2248 + 2348 + 2448 = 9192
            // samples. Adding three gaps of 441 gives 10515.
            Assert.Equal(clipLengths.Sum() + 3 * 441, samples.Length);
            Assert.All(samples.Skip(clipLengths[0]).Take(441), sample => Assert.Equal(0f, sample));
            // This lands 50 samples into the second clip's tone, after its padding, where sin(5)
            // is not zero.
            Assert.NotEqual(0f, samples[clipLengths[0] + 441 + 1024 + 50]);

            Assert.True(renderer.VerifyTarget(sequence));
            // The sequence check needs the exact order and length: a reversed or truncated
            // sequence fails.
            Assert.False(renderer.VerifyTarget(sequence.Reverse()));
            Assert.False(renderer.VerifyTarget(sequence.Take(3)));
        }

        [Fact]
        public void ACustomImportLoadsItsWaveFromModulesCustomAndAMissingOneNamesTheGroup()
        {
            WriteWave(Path.Combine(NewFolder("Modules", "Custom"), "test.wav"), 1000);
            // The default scheme reads test.wav from Modules/Custom under the persistent data
            // root.
            IBGCStream sound = Read<CustomImportStimulus>("{}").ConstructSound().BuildStream(true);
            Assert.Equal(1000, Samples(sound).Length);
            // The single channel is expected to be scaled to the standard RMS.
            Assert.Equal(Normalization.StandardRMS, sound.GetChannelRMS().Single(), 6);

            var missing = Read<CustomImportStimulus>(@"{""Import Scheme"": {""Type"": ""FixedImportScheme"", ""Value"": ""missing.wav""}}");
            var error = Assert.Throws<ParameterizedCompositionException>(() => missing.ConstructSound().BuildStream(true));
            // The exception names the failing group by its path.
            Assert.Equal("Custom Import", error.groupPath);
        }

        [Fact]
        public void AudioStimuliAndLevelsReadBackTheSame()
        {
            // Compares the first serialized form with its reparsed reserialization, so stability
            // is tested, not equality with the input.
            void RoundTrip<T>(string json) where T : IPropertyGroup, new()
            {
                string written = Read<T>(json).Serialize().ToString();
                Assert.Equal(written, Read<T>(written).Serialize().ToString());
            }
            RoundTrip<DigitSequenceStimulus>(@"{""MinimizeDuplication"": false, ""Digit Count"": {""Type"": ""RovingDigitCount"", ""LowerBound"": 3}}");
            RoundTrip<CustomImportStimulus>(@"{""Import Scheme"": {""Type"": ""FixedImportScheme"", ""StandardBehavior"": {""Type"": ""Split"", ""StandardValue"": ""b.wav""}}}");
            RoundTrip<DichoticStimulusLevel>(@"{""Louder Ear"": {""Type"": ""Random""}, ""Louder Ear Level"": {""Type"": ""ControlledLouderEarLevel"", ""BaseValue"": 70}, ""Softer Ear Level"": {""Type"": ""RovingSofterEarLevel""}}");
        }
    }
}
