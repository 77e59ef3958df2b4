using System.IO;
using System.Linq;
using LanneVo;
using LightJson;
using UnityEngine;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the squared flanker, Simon and Stroop examples of the start, each a battery file and its
    /// input script, and reads the tasks' logs: their trial rows and their summaries (practice,
    /// remedial, then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class SquaredTests
    {
        /// <summary>
        /// Each task through its panel: the flanker, the Simon and the Stroop task from their own
        /// stages and hub-managed, whose practice trials come from the hub's fields, and the new Simon
        /// and Stroop tasks from their stages. The assessment: trial 1 answered right, 2 wrong, 3 right,
        /// and 4 timed out.
        /// </summary>
        [Theory]
        [InlineData("dalbe-via", "", "DalbeVia", "1", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("dalbe-via-hub", "MuriHubTaskStageInfo=DalbeViaTaskModePanel", "DalbeVia", "2", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("lanne-vo", "", "LanneVo", "1", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("lanne-vo-hub", "MuriHubTaskStageInfo=LanneVoTaskModePanel", "LanneVo", "2 4", "2:2/0/0 2:2/0/0 4:2/1/1")]
        [InlineData("new-lanne-vo", "", "NewLanneVo", "1", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("velve-tor", "", "VelveTor", "1", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("velve-tor-hub", "MuriHubTaskStageInfo=VelveTorTaskModePanel", "VelveTor", "2", "1:1/0/0 1:1/0/0 4:2/1/1")]
        [InlineData("new-velve-tor", "", "NewVelveTor", "1", "1:1/0/0 1:1/0/0 4:2/1/1")]
        public void EachTaskRunsItsStagesAndLogsTheAssessment(string example, string panel, string log, string practice, string summaries)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(practice, string.Join(" ", Trials(session, log + ".json").Select(t => t["TrialN"].AsInteger)));
            JsonValue[] trials = Trials(session, log + "_3.json");
            Assert.Equal("1 2 3 4", string.Join(" ", trials.Select(t => t["TrialN"].AsInteger)));
            Assert.Equal("1 2 2 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, false, true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        }

        private static JsonValue[] Trials(string session, string log)
        {
            return DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").ToArray();
        }

        /// <summary>
        /// Practice on trial 0 and the assessment on trial 1, both left to time out: the remedial
        /// round runs on the practice's trial after the failed practice, when it is enabled.
        /// </summary>
        [Theory]
        [InlineData("DalbeViaTask", true, "1:0/0/1 1:0/0/1 1:0/0/1")]
        [InlineData("DalbeViaTask", false, "1:0/0/1 1:0/0/1")]
        [InlineData("LanneVoTask", true, "1:0/0/1 1:0/0/1 1:0/0/1")]
        [InlineData("LanneVoTask", false, "1:0/0/1 1:0/0/1")]
        public void TheRemedialRoundFollowsAFailedPractice(string stage, bool enableRemedial, string summaries)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": """ + stage + @""", ""EnableTutorial"": false,
                ""PracticeTrials"": ""0"", ""Trials"": ""1"", ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            string session = Run(battery, input);

            Assert.Equal(summaries, Summaries(session));
        }

        /// <summary>
        /// A fixed-trial list is read in its order, repeats included; what names no item of the
        /// shipped data file is dropped.
        /// </summary>
        [Fact]
        public void AFixedTrialListDropsWhatNamesNoItem()
        {
            PlayerLoop.Reset();
            var assetSet = ScriptableObject.CreateInstance<JALVOTIA.DatasetSourceAssetSet>();
            assetSet.datasets = new System.Collections.Generic.List<TextAsset> { Resources.Load<TextAsset>("LanneVo/default") };
            var dataSource = new LanneVoDataSource();
            dataSource.Configure(new LanneVoDataSourceConfig { datasetSourceAssetSet = assetSet, datasetId = "default", fixedTrials = "3, 1,x,99,-1,1" });

            Assert.Equal(new[] { 4, 2, 2 }, dataSource.DatasetWithKey("default").Trials.Select(t => t.trialN));
        }
    }
}
