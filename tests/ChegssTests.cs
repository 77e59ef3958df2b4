using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Launch;
using LightJson;
using UnityEngine;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the listening task through its panel, from the start's example and from batteries of
    /// one stage, and reads its logs and the noise volumes its stimulus view plays.
    /// </summary>
    [Collection("PlayerLoop")]
    public class ChegssTests
    {
        /// <summary>
        /// Runs a battery of the given stage, with no input, calling frame on every frame, and
        /// returns the session folder.
        /// </summary>
        internal static string RunStage(string stage, out string console, Func<bool> frame = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "battery.json"), "{\"Stages\": [" + stage + "]}");
            PlayerLoop.Reset();
            if (frame != null)
            {
                PlayerLoop.AddFrameCallback(frame);
            }
            console = KeyboardTests.Console(() => Assert.Equal(0, Launcher.Main(new[] { Path.Combine(folder, "battery.json"), "--out", folder })));
            return Directory.GetDirectories(Path.Combine(folder, "Logs")).Single();
        }

        private static string NoiseVolumes(string console)
        {
            return string.Join(" ", Regex.Matches(console, @"Noise babble at volume (\S+)").Select(m => m.Groups[1].Value));
        }

        private static JsonValue[] Trials(string session, string log)
        {
            return DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").ToArray();
        }

        /// <summary>
        /// The example: the failed practice ("cat" answered "hat"), the remedial round after it,
        /// then the assessment, answered right, right, right, wrong, right and timed out, whose
        /// noise steps up a level (0.1 of volume) every two trials as the answers pass each level.
        /// </summary>
        [Fact]
        public void TheExampleRunsItsStagesAndTheNoiseFollowsTheAnswers()
        {
            string session = null;
            string console = KeyboardTests.Console(() => session = Run(Example("chegss.json"), Example("chegss.txt")));

            Assert.Equal("2:1/1/0 2:2/0/0 6:4/1/1", Summaries(session));
            Assert.Equal("hat sun", string.Join(" ", Trials(session, "Chegss.json").Select(t => t["Response"].AsString)));
            JsonValue[] trials = Trials(session, "Chegss_3.json");
            Assert.Equal("dog hat bun dog bat ", string.Join(" ", trials.Select(t => t["Response"].AsString)));
            Assert.Equal(new[] { true, true, true, false, true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.Equal("1 1 2 2 3 3", string.Join(" ", trials.Select(t => t["Difficulty"].AsInteger)));
            Assert.Equal("0.30 0.30 0.40 0.40 0.50 0.50", NoiseVolumes(console));
        }

        /// <summary>
        /// Without the difficulty algorithm, the stage's noise volume and its trial cap; with it,
        /// the level's volume (level 4 of 5 from 0.2 is 0.8; the level always passed moves to 5,
        /// full volume, where the timeouts end the progression) and every trial, the cap aside.
        /// </summary>
        [Theory]
        [InlineData("", "0.70 0.70", "2:0/0/2")]
        [InlineData(@", ""UseDifficultyAlgorithm"": true, ""Difficulty Algorithm"": {""Type"": ""ChegssStandardAlgorithm"", ""MinimumVolume"": 0.2,
            ""StartingDifficulty"": 4, ""MaximumDifficulty"": 5, ""TrialsPerLevel"": 1, ""AlwaysAdvancedToDifficulty"": 5}",
            "0.80 1.00 1.00 1.00 1.00 1.00", "6:0/0/6")]
        public void TheNoiseVolumeAndTheTrialCapFollowTheDifficultyAlgorithmSwitch(string algorithm, string volumes, string summary)
        {
            string session = RunStage(@"{""Type"": ""ChegssTask"", ""TaskOnly"": true, ""NoiseVolume"": 0.7, ""TerminateAfterNTrials"": 2" + algorithm + "}", out string console);

            Assert.Equal(volumes, NoiseVolumes(console));
            Assert.Equal(summary, Summaries(session));
        }
    }
}
