using System;
using System.IO;
using System.Linq;
using Launch;
using LightJson;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the AX-CPT examples of the start, each a battery file and its input script, and reads
    /// the task's logs: its trial rows and its summaries (one per task: practice, remedial, ...,
    /// then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DmccAxCptTests
    {
        internal static string Run(string battery, string input, params string[] options)
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal(0, Launcher.Main(new[] { battery, "--input", input, "--out", folder }.Concat(options).ToArray()));
            return Directory.GetDirectories(Path.Combine(folder, "Logs")).Single();
        }

        internal static string Example(string file)
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Program.slnx")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "src", "Launch", "examples", file);
        }

        internal static JsonArray Data(string session, string log)
        {
            return JsonValue.Parse(File.ReadAllText(Path.Combine(session, log)))["Data"].AsJsonArray;
        }

        internal static string Summaries(string session)
        {
            return string.Join(" ", Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:{d["NumCorrect"].AsInteger}/{d["NumIncorrect"].AsInteger}/{d["NoResponse"].AsInteger}"));
        }

        /// <summary>
        /// Each variant through its panel, on its stage's defaults: the old task from its own stage,
        /// with both rounds, and hub-managed from a MURI hub stage, with one; the new one from its
        /// stage. Each practice and remedial round runs its three default trials; the assessment
        /// runs all 23, the first rows: AX answered right, BY wrong, AY right, and BX whose probe
        /// timed out, followed in the old task by the mind-wandering question.
        /// </summary>
        [Theory]
        [InlineData("dmcc-ax-cpt", "", "3:3/0/0 3:3/0/0 3:3/0/0 3:3/0/0 23:21/1/1", "DmccAxCpt_5.json", 2)]
        [InlineData("dmcc-ax-cpt-hub", "MuriHubTaskStageInfo=DmccAxCptTaskModePanel", "3:3/0/0 3:3/0/0 23:21/1/1", "DmccAxCpt_3.json", 2)]
        [InlineData("new-dmcc-ax-cpt", "", "3:3/0/0 3:3/0/0 3:3/0/0 3:3/0/0 23:21/1/1", "NewDmccAxCpt_5.json", -1)]
        public void EachVariantRunsItsStagesAndLogsTheAssessment(string example, string panel, string summaries, string assessment, int mindWandering)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, Summaries(session));
            JsonValue[] trials = Data(session, assessment).Where(r => r["Event"].AsString == "Trial").Take(4).ToArray();
            Assert.Equal("AX BY AY BX", string.Join(" ", trials.Select(t => t["TrialType"].AsString)));
            Assert.Equal("2 2 1 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, false, true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.Equal(new[] { -1, -1, -1, mindWandering }, trials.Select(t => t["MindWanderingResponse"].AsInteger));
        }

        /// <summary>
        /// Practice on trial 0 and the assessment on trial 1, both left to time out: the remedial
        /// round runs on the practice's trial after the failed practice, when it is enabled.
        /// </summary>
        [Theory]
        [InlineData(true, "1:0/0/1 1:0/0/1 1:0/0/1")]
        [InlineData(false, "1:0/0/1 1:0/0/1")]
        public void TheRemedialRoundFollowsAFailedPractice(bool enableRemedial, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""DmccAxCptTask"", ""EnableTutorial"": false,
                ""EnableTutorial2"": false, ""EnablePractice2"": false, ""PracticeTrials"": ""0"", ""Trials"": ""1"",
                ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            string session = Run(battery, input);

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(enableRemedial ? "AX AX BY" : "AX BY", string.Join(" ", Directory.GetFiles(session, "DmccAxCpt*.json")
                .OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => Data(session, f).First(r => r["Event"].AsString == "Trial")["TrialType"].AsString)));
        }

        /// <summary>
        /// A practice whose one pick is out of range (past the data, or past the int range) has no
        /// trials: it writes a summary of zeros, and the assessment runs after it.
        /// </summary>
        [Theory]
        [InlineData("DmccAxCptTask", "99999999999")]
        [InlineData("DmccCuedTaskSwitchingTask", "99")]
        public void APracticeWithNoTrialsWritesASummaryOfZeros(string type, string practice)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": """ + type + @""", ""EnableTutorial"": false,
                ""EnableTutorial2"": false, ""EnablePractice2"": false, ""EnableTutorial3"": false, ""EnablePractice3"": false,
                ""PracticeTrials"": """ + practice + @""", ""Trials"": ""1"", ""EnableRemedial"": false}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            Assert.Equal("0:0/0/0 1:0/0/1", Summaries(Run(battery, input)));
        }
    }
}
