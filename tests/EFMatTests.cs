using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Launch;
using LightJson;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the EFMat comparison and congruency examples of the start, each a battery file and its
    /// input script, and reads their logs: the summary of each task (tutorials write none) and the
    /// trial rows. The stages shuffle their trials with the engine's random numbers, which each
    /// run starts from the seed a new program starts from.
    /// </summary>
    [Collection("PlayerLoop")]
    public class EFMatTests
    {
        private static string Run(string battery, string input) => DmccAxCptTests.Run(battery, input);

        private static string Example(string file) => DmccAxCptTests.Example(file);

        private static JsonArray Data(string session, string log) => DmccAxCptTests.Data(session, log);

        private static string Summaries(string session) => DmccAxCptTests.Summaries(session);

        /// <summary>
        /// The trial rows of each part log of a name, in the order the tasks ran.
        /// </summary>
        private static JsonValue[][] Trials(string session, string log)
        {
            return Directory.GetFiles(session, log + "*.json").OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => Data(session, f).Where(r => r["Event"].AsString == "Trial").ToArray()).ToArray();
        }

        /// <summary>
        /// Each example runs its stages to their end. Magnitude: a failed practice, the remedial
        /// round, an assessment answered right, wrong and not at all; the comparison stages on
        /// their defaults, the Stroop and the standalone ones; the flanker; the countermanding
        /// blocks, whose passed practices have no remedial round; the congruency defaults.
        /// </summary>
        [Theory]
        [InlineData("efmat-magnitude", "MagnitudeComparison", "2:1/1/0 2:2/0/0 6:4/1/1")]
        [InlineData("efmat-comparison", "MagnitudeComparison", "2:2/0/0 6:6/0/0 2:1/1/0 2:2/0/0 4:2/1/1 4:4/0/0 2:2/0/0")]
        [InlineData("efmat-flanker", "EFMatCongruency", "4:3/1/0 4:4/0/0 4:2/1/1")]
        [InlineData("efmat-countermanding", "EFMatCongruency", "2:1/1/0 2:2/0/0 2:2/0/0 2:2/0/0 2:2/0/0 4:4/0/0 4:2/1/1")]
        [InlineData("efmat-congruency", "EFMatCongruency", "4:2/1/1 12:0/0/12 4:0/0/4 4:0/0/4 12:0/0/12 4:0/0/4 4:0/0/4 48:0/0/48")]
        public void EachExampleRunsItsStages(string example, string log, string summaries)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"));

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(summaries.Split(' ').Length, Trials(session, log).Length);
        }

        /// <summary>
        /// A magnitude switch trial has the smaller number on the other side than the trial before
        /// (never the first); the assessment's pairs 5|2 3|9 4|7 8|6 1|4 7|3.
        /// </summary>
        [Fact]
        public void MagnitudeSwitchTrialsAreThoseWhoseSmallerSideChanges()
        {
            JsonValue[] assessment = Trials(Run(Example("efmat-magnitude.json"), Example("efmat-magnitude.txt")), "MagnitudeComparison").Last();

            Assert.Equal("0 0 -1 0 1 0", string.Join(" ", assessment.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { false, true, false, true, true, true }, assessment.Select(t => t["IsSwitchTrial"].AsBoolean));
        }

        /// <summary>
        /// The screen print of the comparison example shows each Stroop number at its size (*
        /// the larger): the larger on the larger number in a congruent trial (5 | 3, 6 | 4, 6 | 2,
        /// 6 | 3, 2 | 5), on the smaller in an incongruent one (2 | 6, 4 | 6, 5 | 3, 5 | 2); the
        /// magnitude trials show none.
        /// </summary>
        [Fact]
        public void TheScreenShowsEachStroopNumberAtItsSize()
        {
            string screen = KeyboardTests.Console(() => DmccAxCptTests.Run(Example("efmat-comparison.json"), Example("efmat-comparison.txt"), "--screen"));

            string[] pairs = screen.Split("--- screen at ")
                .Select(b => string.Join("|", Regex.Matches(b, "label: \"(\\d+)\"( \\(size)?").Select(m => m.Groups[1].Value + (m.Groups[2].Success ? "*" : ""))))
                .Where(p => p.Contains('*')).ToArray();
            Assert.Equal("2*|6 5*|3 6*|4 6*|2 4*|6 6*|3 5|3* 2|5* 5|2*", string.Join(" ", pairs.Where((p, i) => i == 0 || p != pairs[i - 1])));
        }

        /// <summary>
        /// A congruency switch trial shows the other shape than the trial before, within its task.
        /// </summary>
        [Fact]
        public void CongruencySwitchTrialsAreThoseWhoseShapeChanges()
        {
            foreach (JsonValue[] task in Trials(Run(Example("efmat-countermanding.json"), Example("efmat-countermanding.txt")), "EFMatCongruency"))
            {
                Assert.Equal(task.Select((t, i) => i > 0 && t["Shape"].AsString != task[i - 1]["Shape"].AsString),
                    task.Select(t => t["IsSwitchTrial"].AsBoolean));
            }
        }

        /// <summary>
        /// The target practice's two trials (A on the left, A on the right) both answered left, one
        /// right: with one right answer needed it passes and the remedial round is skipped; with two
        /// it fails and the remedial round runs (its trials time out). The mixed assessment, with no
        /// rounds, ends at once.
        /// </summary>
        [Theory]
        [InlineData(1, "2:1/1/0 0:0/0/0")]
        [InlineData(2, "2:1/1/0 2:0/0/2 0:0/0/0")]
        public void TheRemedialRoundFollowsOnlyAFailedPractice(int minCorrect, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            string[] disabled = { "TargetTutorial", "TargetAssessment", "NonTargetTutorial", "NonTargetPractice", "NonTargetAssessment", "MixedTutorial", "MixedPractice" };
            string[] noRounds = { "LeftTarget", "RightTarget", "LeftNonTarget", "RightNonTarget" };
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""EFMatCountermandingTask"", ""NumPracticeRoundsEachSide"": 1,
                ""NumPracticeMinCorrect"": " + minCorrect + ", " +
                string.Join(", ", disabled.Select(d => $"\"Enable{d}\": false").Concat(noRounds.Select(r => $"\"NumMixed{r}Rounds\": 0"))) + "}]}");
            File.WriteAllLines(input, new[] { "click leftButton", "click leftButton", "click readyButton" });

            Assert.Equal(summaries, Summaries(Run(battery, input)));
        }
    }
}
