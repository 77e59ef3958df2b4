using System.IO;
using System.Linq;
using LightJson;
using NewSelneZo;
using UnityEngine;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the multi-feature task's examples of the start, each a battery file and its input
    /// script, and reads the task's logs: its trial rows and its summaries, one per task.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SelneZoTests
    {
        /// <summary>
        /// Each task through its panel: the old one's assessment, then its task only; the new one's
        /// chosen tutorial and assessment, then a practice and its remedial round. The assessment:
        /// trial 1 answered right, 2 wrong, 3 right, and 4 timed out.
        /// </summary>
        [Theory]
        [InlineData("selne-zo", "4:2/1/1 1:1/0/0")]
        [InlineData("new-selne-zo", "4:2/1/1 1:1/0/0 1:1/0/0")]
        public void EachTaskRunsItsStagesAndLogsTheAssessment(string example, string summaries)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"));

            Assert.Equal(summaries, Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, "SelneZo.json").Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("1 2 2 2", string.Join(" ", trials.Select(t => t["CorrectResponse"].AsInteger)));
            Assert.Equal("1 1 2 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, false, true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        }

        /// <summary>
        /// The new task only: with no practice trials it runs the trials; with practice trials
        /// and no trials, a practice and its remedial round on them; with both, the trials. Every
        /// trial is left to time out.
        /// </summary>
        [Theory]
        [InlineData("", "1", "1:0/0/1")]
        [InlineData("0, 2", "", "2:0/0/2 2:0/0/2")]
        [InlineData("0, 2", "1", "1:0/0/1")]
        public void TheNewTaskOnlyRunsThePracticeWhenItHasNoTrials(string practiceTrials, string trials, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""NewSelneZoTask"", ""TaskOnly"": true, ""EnableTutorial"": false,
                ""EnableTutorial2"": false, ""EnablePractice"": false, ""EnablePractice2"": false, ""EnableRemedial"": false,
                ""EnableRemedial2"": false, ""PracticeTrials2"": """", ""PracticeTrials"": """ + practiceTrials + @""", ""Trials"": """ + trials + @"""}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue" });

            Assert.Equal(summaries, Summaries(Run(battery, input)));
        }

        /// <summary>
        /// The trial file's colours: its note is skipped, and a colour that does not parse is left
        /// out.
        /// </summary>
        [Fact]
        public void TheLoaderReadsTheColoursThatParse()
        {
            var loader = new SelneZoDatasetConfigLoader().Load(null, @"{""timing"": {""fixation"": {""delay"": 0, ""dur"": 1},
                ""response"": {""delay"": 0, ""dur"": 1}}, ""color"": {""* NOTE"": ""#FFFFFF"", ""red"": ""#FF0000"",
                ""faint"": ""#0000FF80"", ""none"": ""not a colour""}, ""trials"": [{""meta"": {""condition"": ""color"",
                ""trial_n"": 1, ""congruency"": 1}, ""stim"": {""elements"": []}, ""response"": {""elements"": []},
                ""correctResponse"": 1}]}") as SelneZoDatasetConfigLoader;

            var colors = loader.Items.Single().colorDictionary;
            Assert.Equal(new[] { "red", "faint" }, colors.Keys);
            Assert.Equal(Color.red, colors["red"]);
            Assert.Equal(new Color(0, 0, 1, 128 / 255f), colors["faint"]);
        }
    }
}
