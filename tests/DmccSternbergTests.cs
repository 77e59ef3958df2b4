using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the Sternberg examples of the start and batteries of its own, and reads the task's
    /// logs, with the AX-CPT tests' helpers: its trial rows and its summaries (one per task:
    /// practice, remedial, assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DmccSternbergTests
    {
        /// <summary>
        /// Each path through its panel: the old task from its own stage, whose second answer is
        /// its NO key, and hub-managed from a MURI hub stage, which sets no keys; the new one from
        /// its stage. The assessment's rows: YES right, NO right, NO wrong, and a probe whose
        /// window timed out, its response window having opened with the probe.
        /// </summary>
        [Theory]
        [InlineData("dmcc-sternberg", "", "DmccSternberg_3.json")]
        [InlineData("dmcc-sternberg-hub", "MuriHubTaskStageInfo=DmccSternbergTaskModePanel", "DmccSternberg_3.json")]
        [InlineData("new-dmcc-sternberg", "", "NewDmccSternberg_3.json")]
        public void EachPathRunsItsStagesAndLogsTheAssessment(string example, string panel, string assessment)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal("1:1/0/0 1:1/0/0 4:2/1/1", Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, assessment).Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("river window basket carpet", string.Join(" ", trials.Select(t => t["Probe"].AsString)));
            Assert.Equal("1 0 0 -1", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.All(trials, t => Assert.InRange(t["ResponseStartTime"].AsNumber - t["PresentationTime"].AsNumber, 11950, 12050));
            Assert.Equal(-1, trials[3]["ReactionTime"].AsNumber);
        }

        /// <summary>
        /// Practice on item 4 and the assessment on item 1, all left to time out: the remedial
        /// round runs on the practice's item after the failed practice when it is enabled, and
        /// the task-only phase runs alone.
        /// </summary>
        [Theory]
        [InlineData(false, true, "1:0/0/1 1:0/0/1 1:0/0/1")]
        [InlineData(false, false, "1:0/0/1 1:0/0/1")]
        [InlineData(true, true, "1:0/0/1")]
        public void TheRemedialRoundFollowsAFailedPractice(bool taskOnly, bool enableRemedial, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""DmccSternbergTask"", ""EnableTutorial"": false,
                ""PracticeTrials"": ""4"", ""Trials"": ""1"", ""List1Duration"": 0.5, ""List2Duration"": 0.5,
                ""DelayDuration"": 0.5, ""ProbeDuration"": 0.5, ""TrialTimeoutTime"": 1,
                ""TaskOnly"": " + (taskOnly ? "true" : "false") + @", ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, taskOnly ? new string[0] : new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            string session = Run(battery, input);

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(taskOnly ? "window" : enableRemedial ? "anchor anchor window" : "anchor window", string.Join(" ",
                Directory.GetFiles(session, "DmccSternberg*.json").OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => DmccAxCptTests.Data(session, f).First(r => r["Event"].AsString == "Trial")["Probe"].AsString)));
        }

        /// <summary>
        /// Both loaders: an empty word within the first three ends list 1, which keeps it; with
        /// none there list 1 is the first four words. The empty words after list 1 are dropped.
        /// </summary>
        [Fact]
        public void ListOneEndsAtAnEmptyWord()
        {
            string json = @"[{""probe"": ""b"", ""correct"": 1, ""words"": [""a"", ""b"", """", ""c"", ""d"", """"]},
                {""probe"": ""x"", ""correct"": 0, ""words"": [""a"", ""b"", ""c"", ""d"", ""e"", """"]}]";
            var old = (DmccSternberg.DmccSternbergDatasetConfigLoader)new DmccSternberg.DmccSternbergDatasetConfigLoader().Load(null, json);
            var neu = (NewDmccSternberg.DmccSternbergDatasetConfigLoader)new NewDmccSternberg.DmccSternbergDatasetConfigLoader().Load(null, json);

            foreach (var lists in new[] { old.Items.Select(i => (i.list1, i.list2)), neu.Items.Select(i => (i.list1, i.list2)) })
            {
                Assert.Equal(new[] { "a,b,|c,d", "a,b,c,d|e" }, lists.Select(l => string.Join(",", l.list1) + "|" + string.Join(",", l.list2)));
            }
            Assert.Equal(new[] { 1, 0 }, old.Items.Select(i => i.correct));
        }
    }
}
