using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs go/no-go stages from battery files and reads their logs: a summary per task (trials:
    /// hits/misses/false alarms/correct rejections/right navs) and the trial rows.
    /// </summary>
    [Collection("PlayerLoop")]
    public class GoNoGoTests
    {
        private static string Summaries(string session)
        {
            return string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:{d["Hits"].AsInteger}/{d["Misses"].AsInteger}/{d["FalseAlarms"].AsInteger}/{d["CorrectRejections"].AsInteger}/{d["TotalCorrectNavs"].AsInteger}"));
        }

        /// <summary>
        /// The example: the plain stage's practice, failed by a false alarm, its remedial round and
        /// its assessment, then the gamified stage, whose summary carries the practice's median hit
        /// response time in the script context; accuracy counts hits and correct rejections. The
        /// assessment's rows: a hit, a correct rejection, a false alarm and a miss, with the two nav
        /// stimuli answered right.
        /// </summary>
        [Fact]
        public void EachStageRunsItsTasksAndLogsTheirTrials()
        {
            string session = Run(Example("go-no-go.json"), Example("go-no-go.txt"));

            Assert.Equal("2:1/0/1/0/1 2:1/0/0/1/1 4:1/1/1/1/2 2:1/0/0/1/1", Summaries(session));
            Assert.Equal("0.5 1 0.5 1", string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]["TotalAccuracy"].AsNumber)));
            JsonValue[] rows = DmccAxCptTests.Data(session, "GoNoGoTrial_3.json").Where(r => r["Trial"].IsInteger).ToArray();
            Assert.Equal("Circle Square Circle Circle", string.Join(" ", rows.Select(r => r["CollectibleTrial"]["Collectible"]["Shape"].AsString)));
            Assert.Equal(new[] { true, true, false, false }, rows.Select(r => r["CollectibleResponse"]["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, true, false, true }, rows.Select(r => r["CollectibleResponse"]["TimedOut"].AsBoolean));
            Assert.Equal("Up,Left Right", string.Join(",", rows.Where(r => r["NavResponse"].IsJsonObject)
                .Select(r => string.Join(" ", r["NavResponse"]["Directions"].AsJsonArray.Select(x => x.AsString)))));
            Assert.True(DmccAxCptTests.Data(session, "Battery.json")[3]["Data"]["Parameters"]["practiceMedianRT"].AsNumber > 0);
        }

        /// <summary>
        /// A practice without a false alarm passes, and no remedial round follows it.
        /// </summary>
        [Fact]
        public void APassedPracticeSkipsTheRemedialRound()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""GoNoGoTask"", ""EnablePractice"": true, ""EnableRemedial"": true,
                ""Termination Rules (General)"": {""Type"": ""GoNoGoGeneralTerminationRules"", ""NumTrials"": 1}}]}");
            File.WriteAllLines(input, new[] { "click upButton/button", "click collectButton/button", "click upButton/button", "click collectButton/button" });

            Assert.Equal("2:1/0/0/1/1 1:1/0/0/0/1", Summaries(Run(battery, input)));
        }
    }
}
