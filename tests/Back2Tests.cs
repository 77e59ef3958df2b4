using System.IO;
using System.Linq;
using LightJson;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the 2-back examples of the start, each a battery file and its input script, and reads
    /// the task's logs: its trial rows and its summaries (practice, remedial, then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class Back2Tests
    {
        /// <summary>
        /// Each variant through its panel: the old task from its own stage and hub-managed from a
        /// MURI hub stage, the new one from its stage. The assessment's rows: a tap where no
        /// response is due (wrong in the old task, right in the new), no tap where none is due,
        /// a match answered right, a non-match wrong, a match let time out, a non-match right.
        /// </summary>
        [Theory]
        [InlineData("back2", "", "1:1/0/0 1:1/0/0 6:2/2/2", false)]
        [InlineData("back2-hub", "MuriHubTaskStageInfo=Back2TaskModePanel", "1:1/0/0 1:1/0/0 6:2/2/2", false)]
        [InlineData("new-back2", "", "1:1/0/0 1:1/0/0 6:3/1/2", true)]
        public void EachVariantRunsItsStagesAndLogsTheAssessment(string example, string panel, string summaries, bool tapWhereNoneIsDueIsRight)
        {
            string session = DmccAxCptTests.Run(DmccAxCptTests.Example(example + ".json"), DmccAxCptTests.Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, DmccAxCptTests.Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, "Back2Trial_3.json").Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("-1 -1 1 0 1 0", string.Join(" ", trials.Select(t => t["CorrectResponse"].AsInteger)));
            Assert.Equal("0 -1 1 1 -1 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { tapWhereNoneIsDueIsRight, true, true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, true, false, false, true, false }, trials.Select(t => t["TimedOut"].AsBoolean));
        }

        /// <summary>
        /// Each trial answered match: the practice's (a match) right, and yet, as the practice task
        /// is written, every practice counts as failed, so the remedial round runs on the
        /// practice's trial when it is enabled; then the assessment's (a non-match) wrong.
        /// </summary>
        [Theory]
        [InlineData(true, "1:1/0/0 1:1/0/0 1:0/1/0")]
        [InlineData(false, "1:1/0/0 1:0/1/0")]
        public void TheRemedialRoundFollowsEveryPractice(bool enableRemedial, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""Back2Task"", ""EnableTutorial"": false, ""PracticeTrials"": ""2"",
                ""Trials"": ""3"", ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 1.5", "click itemB/button", "click Continue", "click itemB/button", "click Continue", "click itemB/button" });

            string session = DmccAxCptTests.Run(battery, input);

            Assert.Equal(summaries, DmccAxCptTests.Summaries(session));
        }
    }
}
