using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the span and n-back examples of the start and reads their logs: a summary per task,
    /// the trial rows, the outputs an earlier stage left in the script context (each summary's
    /// Parameters) and the saved algorithm states. The stages draw their sequences and pictures with
    /// the engine's random numbers, which each run starts from the seed a new program starts from.
    /// </summary>
    [Collection("PlayerLoop")]
    public class CoreSpanNBackTests
    {
        private static JsonObject SavedStates(string session)
        {
            return JsonValue.Parse(File.ReadAllText(Path.Combine(session, "..", "..", "AlgorithmStates.json"))).AsJsonObject;
        }

        private static string[] Rows(string session, string log, string field)
        {
            return DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").Select(r => r[field].ToString()).ToArray();
        }

        /// <summary>
        /// The Recollect stage's assessment (no timeout), then Core Span's failed practice, its
        /// remedial round and its assessment: answers right and wrong, a backspace past the limit
        /// ignored, a timeout; the lengths step up after a level's right answer, and the Recollect
        /// stage's outputs and saved state follow it.
        /// </summary>
        [Fact]
        public void EachSpanStageRunsItsTasksAndLogsTheirTrials()
        {
            string session = Run(Example("core-span.json"), Example("core-span.txt"));

            Assert.Equal("4:3/1/0 1:0/1/0 1:1/0/0 4:2/1/1", string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:{d["TotalNumCorrect"].AsInteger}/{d["TotalNumIncorrect"].AsInteger}/{d["TotalNoResponse"].AsInteger}")));
            Assert.Equal(new[] { "\"V7\"", "\"E6\"", "\"L9G\"", "\"5R4\"" }, Rows(session, "LetterNumberSequencingTrial.json", "TargetSequence"));
            Assert.Equal(new[] { "\"7V\"", "\"6F\"", "\"9GL\"", "\"45R\"" }, Rows(session, "LetterNumberSequencingTrial.json", "InputSequence"));
            Assert.Equal(new[] { "\"8A\"", "\"3T\"", "\"\"", "\"9NS\"" }, Rows(session, "LetterNumberSequencingTrial_4.json", "InputSequence"));
            Assert.Equal(new[] { "false", "false", "true", "false" }, Rows(session, "LetterNumberSequencingTrial_4.json", "TimedOut"));
            JsonValue outputs = DmccAxCptTests.Data(session, "Battery.json")[3]["Data"]["Parameters"];
            Assert.Equal("1 3 3", $"{outputs["spanErrors"]} {outputs["spanLevel"]} {outputs["spanHighest"]}");
            Assert.Equal(3, SavedStates(session)["span"]["Difficulty"].AsInteger);
        }

        /// <summary>
        /// A practice answered right is passed, and no remedial round follows it.
        /// </summary>
        [Fact]
        public void APassedSpanPracticeSkipsTheRemedialRound()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""CoreSpanTask"", ""TaskOnlyType"": ""PracticeRemedial"", ""CustomPracticeTrials"": ""B3""}]}");
            File.WriteAllLines(input, new[] { "click 3", "click numbersDoneKey", "click B", "click lettersDoneKey" });

            Assert.Single(DmccAxCptTests.Data(Run(battery, input), "Battery.json"));
        }

        /// <summary>
        /// Core N-Back's practice, failed by a miss, its remedial round and its adaptive assessment
        /// (N 2, then 3); the Recollect stage at the N the first saved; a last stage at the N the
        /// Recollect stage saved, which saves its own state. Each summary counts hits, misses,
        /// false alarms and correct rejections; the outputs of each stage reach the script context.
        /// </summary>
        [Fact]
        public void EachNBackStageRunsItsTasksAndCarriesItsLevelOn()
        {
            string session = Run(Example("core-n-back.json"), Example("core-n-back.txt"));

            Assert.Equal("6:1/1/0/4 6:2/0/0/4 10:2/1/1/6 8:2/1/1/4 5:2/0/0/3", string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:" + string.Join("/", new[] { "Hit", "Miss", "FalseAlarm", "CorrectRejection" }.Select(o => d["Conditions"][o].IsNull ? 0 : d["Conditions"][o]["TotalTrials"].AsInteger)))));
            Assert.Equal("2 2 2 2 2 2 3 3 3 3", string.Join(" ", Rows(session, "CoreNBack_3.json", "NLevel")));
            Assert.Equal(new[] { "false", "false", "false", "false", "false", "false", "false", "true", "false", "false" }, Rows(session, "CoreNBack_3.json", "TimedOut"));
            Assert.All(Rows(session, "CoreNBack_4.json", "NLevel").Concat(Rows(session, "CoreNBack_5.json", "NLevel")), n => Assert.Equal("3", n));
            JsonValue outputs = DmccAxCptTests.Data(session, "Battery.json")[4]["Data"]["Parameters"];
            Assert.Equal("2 3 3 2 3 3", string.Join(" ", new[] { "nbackErrors", "nbackLevel", "nbackHighest", "recollectErrors", "recollectLevel", "recollectHighest" }.Select(k => outputs[k])));
            JsonValue saved = SavedStates(session)["nback"];
            Assert.Equal("3 2", $"{saved["Difficulty"]} {saved["Trials"]}");
        }
    }
}
