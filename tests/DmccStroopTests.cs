using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the DMCC Stroop's examples and batteries of one Stroop stage through the start, and
    /// reads the task's logs: its trial rows and its summaries (one per task: practice, remedial,
    /// then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DmccStroopTests
    {
        /// <summary>
        /// Runs a battery of the one stage, its fields given as JSON members, fed the input lines.
        /// </summary>
        private static string RunStage(string fields, params string[] input)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "battery.json"), @"{""Stages"": [{""Type"": ""DmccStroopTask"", " + fields + "}]}");
            File.WriteAllLines(Path.Combine(folder, "input.txt"), input);
            return Run(Path.Combine(folder, "battery.json"), Path.Combine(folder, "input.txt"));
        }

        private static JsonValue[] Trials(string session, string log)
        {
            return DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").ToArray();
        }

        /// <summary>
        /// The old task from its own stage and hub-managed from a MURI hub stage, and the new one
        /// from its stage: the practice and the remedial round that follows it, then the
        /// assessment: GREEN in blue and BLUE in blue answered right, YELLOW in red answered
        /// yellow, and GREEN in green let time out.
        /// </summary>
        [Theory]
        [InlineData("dmcc-stroop", "", "1:1/0/0 1:1/0/0 4:2/1/1", "DmccStroop_3.json")]
        [InlineData("dmcc-stroop-hub", "MuriHubTaskStageInfo=DmccStroopTaskModePanel", "3:3/0/0 3:3/0/0 4:2/1/1", "DmccStroop_3.json")]
        [InlineData("new-dmcc-stroop", "", "1:1/0/0 1:1/0/0 4:2/1/1", "NewDmccStroop_3.json")]
        public void EachVariantRunsItsStagesAndLogsTheAssessment(string example, string panel, string summaries, string assessment)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, Summaries(session));
            JsonValue[] trials = Trials(session, assessment);
            Assert.Equal("GREEN/blue BLUE/blue YELLOW/red GREEN/green", string.Join(" ", trials.Select(t => t["StimLabel"].AsString + "/" + t["StimColor"].AsString)));
            Assert.Equal("blue blue yellow ", string.Join(" ", trials.Select(t => t["ResponseColor"].AsString)));
            Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        }

        /// <summary>
        /// Practice on trial 0 and the assessment on trial 1, both left to time out: the remedial
        /// round runs on the practice's trial after it, when it is enabled.
        /// </summary>
        [Theory]
        [InlineData(true, "1:0/0/1 1:0/0/1 1:0/0/1")]
        [InlineData(false, "1:0/0/1 1:0/0/1")]
        public void TheRemedialRoundFollowsThePractice(bool enableRemedial, string summaries)
        {
            string session = RunStage(@"""EnableTutorial"": false, ""PracticeTrials"": ""0"", ""Trials"": ""1"", ""TrialTimeoutTime"": 1,
                ""EnableRemedial"": " + (enableRemedial ? "true" : "false"),
                "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue");

            Assert.Equal(summaries, Summaries(session));
        }

        /// <summary>
        /// A trial file of its own, whose colour names differ in case from the trials' correct
        /// colours: the red button answers RED right and GREEN wrong.
        /// </summary>
        [Fact]
        public void TheColourMatchIgnoresCase()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, @"{""colors"": {""Red"": ""#FF0000"", ""Green"": ""#00FF00""}, ""trials"": [
                {""condition"": ""c"", ""trialType"": ""t"", ""trialN"": 1, ""stimLabel"": ""RED"", ""stimColor"": ""Red"", ""correctColor"": ""RED""},
                {""condition"": ""c"", ""trialType"": ""t"", ""trialN"": 2, ""stimLabel"": ""GREEN"", ""stimColor"": ""Green"", ""correctColor"": ""green""}]}");

            string session = RunStage(@"""TaskOnly"": true, ""Trials"": ""0, 1"", ""TrialJsonFile"": " + new JsonValue(file).ToString(),
                "click Continue", "click response1/button", "click response1/button");

            Assert.Equal(new[] { true, false }, Trials(session, "DmccStroop.json").Select(t => t["IsCorrect"].AsBoolean));
        }

        /// <summary>
        /// The assessment's trials as its selector draws them, in reverse order: with a trial
        /// count, that many, past the file's fifteen; without one, each item once.
        /// </summary>
        [Theory]
        [InlineData(true, "15 14 13 12 11 10 9 8 7 6 5 4 3 2 1 15 14")]
        [InlineData(false, "15 14 13 12 11 10 9 8 7 6 5 4 3 2 1")]
        public void UseTrialCountTakesThatManyTrialsFromTheSelector(bool useTrialCount, string trialNumbers)
        {
            string session = RunStage(@"""TaskOnly"": true, ""TrialTimeoutTime"": 0.1, ""TrialCount"": 17, ""Item Selector"": {""Type"": ""ReverseOrder""},
                ""UseTrialCount"": " + (useTrialCount ? "true" : "false"),
                "click Continue");

            Assert.Equal(trialNumbers, string.Join(" ", Trials(session, "DmccStroop.json").Select(t => t["TrialN"].AsInteger)));
        }
    }
}
