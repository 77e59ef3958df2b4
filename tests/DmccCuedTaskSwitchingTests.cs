using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the cued task switching's examples of the start and reads its logs: the trial rows of
    /// the assessment and a summary per task (practice, remedial, ..., then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DmccCuedTaskSwitchingTests
    {
        /// <summary>
        /// The old task through its panel, from its own stage with three rounds and hub-managed
        /// from a MURI hub stage with one. The assessment: G2 and U9 answered right, B6 wrong, and
        /// I8's answer window, which opens with the probe, timed out.
        /// </summary>
        [Theory]
        [InlineData("dmcc-cued-task-switching", "", "1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 4:2/1/1", "DmccCuedTaskSwitching_7.json")]
        [InlineData("dmcc-cued-task-switching-hub", "MuriHubTaskStageInfo=DmccCuedTaskSwitchingTaskModePanel", "1:1/0/0 1:1/0/0 4:2/1/1", "DmccCuedTaskSwitching_3.json")]
        public void EachPathRunsItsStagesAndLogsTheAssessment(string example, string panel, string summaries, string assessment)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, assessment).Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("G2 U9 B6 I8", string.Join(" ", trials.Select(t => t["Probe"].AsString)));
            Assert.Equal("2 1 2 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.Equal("switch repeat switch switch", string.Join(" ", trials.Select(t => t["SwitchTrial"].AsString)));
            Assert.All(trials.Take(3), t => Assert.InRange(t["ResponseTime"].AsNumber - t["ResponseStartTime"].AsNumber, 0, 100));
        }

        /// <summary>
        /// Practice on trial 0 (its index 99 out of range, skipped) and the assessment on trial 1,
        /// both left to time out: the remedial round runs on the practice's trial after the failed
        /// practice, when it is enabled.
        /// </summary>
        [Theory]
        [InlineData(true, "1:0/0/1 1:0/0/1 1:0/0/1", "A4 A4 K7")]
        [InlineData(false, "1:0/0/1 1:0/0/1", "A4 K7")]
        public void TheRemedialRoundFollowsAFailedPractice(bool enableRemedial, string summaries, string probes)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""DmccCuedTaskSwitchingTask"", ""EnableTutorial"": false,
                ""EnableTutorial2"": false, ""EnablePractice2"": false, ""EnableTutorial3"": false, ""EnablePractice3"": false,
                ""PracticeTrials"": ""99, 0"", ""Trials"": ""1"", ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            string session = Run(battery, input);

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(probes, string.Join(" ", Directory.GetFiles(session, "DmccCuedTaskSwitching*.json")
                .OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => DmccAxCptTests.Data(session, f).First(r => r["Event"].AsString == "Trial")["Probe"].AsString)));
        }
    }
}
