using System;
using System.IO;
using System.Linq;
using DorbeDex.Popz.Span;
using Launch;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// The stages that no first-commit task stands behind: the ADHD placeholder, the skinning
    /// trial and the Knowledge Builder from the start, the stages that only load and save, and
    /// the Popz span game that the start opens. The skinning trial and the span game draw with the
    /// engine's random numbers, which each run starts from the seed a new program starts from.
    /// </summary>
    [Collection("PlayerLoop")]
    public class TaskLessStagesTests
    {
        private static string Totals(string session) => string.Join(" ", DmccAxCptTests.Data(session, "Battery.json")
            .Where(e => e["Part"].AsString == "CoreKnowledgeBuilder").Select(e => e["Data"])
            .Select(d => $"{d["Task"].AsString} {d["TotalTrials"].AsInteger}:{d["NumCorrect"].AsInteger}/{d["NumIncorrect"].AsInteger}/{d["NoResponse"].AsInteger} {d["Rounds"].AsInteger} {d["Result"].AsString}"));

        /// <summary>
        /// The example: the placeholder ends at once; the skinning trial, answered wrong, leaves
        /// its choice in the script context that the next stage logs; the Knowledge Builder's
        /// practice fails with two errors, its remedial round passes, and the assessment passes
        /// in one round with one answer wrong.
        /// </summary>
        [Fact]
        public void TheExampleRunsThePlaceholderTheSkinningTrialAndTheKnowledgeBuilder()
        {
            string session = Run(Example("core-knowledge-builder.json"), Example("core-knowledge-builder.txt"));

            JsonValue skinning = DmccAxCptTests.Data(session, "Battery.json").First(e => e["Part"].AsString == "SkinningTask")["Data"];
            Assert.Equal("ADHD EFMat False", $"{skinning["Target"].AsString} {skinning["Choice"].AsString} {skinning["IsCorrect"].AsBoolean}");
            Assert.Equal("Practice 3:1/1/1 1 Fail Remedial 3:3/0/0 1 Pass Assessment 4:3/1/0 1 Pass", Totals(session));
            JsonObject header = JsonValue.Parse(File.ReadAllText(Path.Combine(session, "CoreKnowledgeBuilder.json")))["Header"].AsJsonObject;
            Assert.Equal("EFMat", header["ScriptContext"]["SkinningTaskChoice"].AsString);
        }

        /// <summary>
        /// Assessment rounds of two questions: half right (between the fail and pass
        /// percentages) goes on to another round, none right fails and ends; the round limit
        /// ends the assessment, neither passed nor failed.
        /// </summary>
        [Theory]
        [InlineData(15, "Assessment 4:1/3/0 2 Fail")]
        [InlineData(1, "Assessment 2:1/1/0 1 None")]
        public void AssessmentRoundsGoOnUntilOnePassesOrFailsOrTheyRunOut(int rounds, string totals)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""CoreKnowledgeBuilderTask"", ""TaskOnlyType"": ""Assessment"",
                ""TrialsPerRound"": 2, ""NumRounds"": " + rounds + @", ""FeedbackTime"": 0.1,
                ""TaskDataJson"": {""URL"": """ + new Uri(Example("core-knowledge-builder-data.json")).AbsoluteUri + @"""}}]}");
            File.WriteAllLines(input, new[] { "click continueButton", "click answer1", "click answer1", "click continueButton", "click answer2", "click answer1", "click continueButton" });

            Assert.Equal(totals, Totals(Run(battery, input)));
        }

        /// <summary>
        /// Core EVT, Core Tro, Core Tutorial and MOT stages, with their nested choices, save as
        /// they were loaded; no panel runs them, so the start aborts the battery.
        /// </summary>
        [Fact]
        public void StagesWithoutAPanelLoadAndSaveUnchangedAndTheStartAbortsThem()
        {
            JsonObject saved = BatteryFile.Load(Example("stage-infos.json")).Serialize();

            Assert.Equal(saved.ToString(), BatteryFile.Parse(saved.ToString()).Serialize().ToString());
            JsonArray stages = saved["Stages"].AsJsonArray;
            Assert.Equal("Set2 3 0.25 CoreEVTCustomResponseOptions", $"{stages[0]["DatasetId"].AsString} {stages[0]["Adaptive Difficulty Algorithm"]["NumLives"].AsInteger} " +
                $"{stages[0]["Popup Screen"]["TrialCount"].AsNumber} {stages[0]["Response Options"]["Type"].AsString}");
            Assert.Equal("generic_splash_1 24 CoreTutorialConfigurationOptions Tracking", $"{stages[1]["TroId"].AsString} {stages[2]["TutorialId"].AsString} " +
                $"{stages[2]["BatteryStageConfiguration"]["Type"].AsString} {stages[3]["StageLabel"].AsString}");
            PlayerLoop.Reset();
            Assert.Equal(1, Launcher.Main(new[] { Example("stage-infos.json"), "--out", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) }));
        }

        /// <summary>
        /// The example: the first two patterns (two long) answered right make the third three
        /// long; its second answer is wrong, which ends its response with the third bubble
        /// unanswered, and with the level's places used up the game is over.
        /// </summary>
        [Fact]
        public void ThePopzSpanGamePlaysItsPatternsToItsEnd()
        {
            PlayerLoop.Reset();
            string output = KeyboardTests.Console(() => Assert.Equal(0, Launcher.Main(new[]
            {
                "--open", "SpanManager", "--input", Example("popz-span.txt"), "--out", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())
            })));

            Assert.Contains("The span game is over at level 3.", output);
            string Mark(string name) => UnityEngine.Object.FindObjectsOfType<NewSpanObject>().Last(s => s.name == name + "(Clone)").Bubble.image.color is Color c
                ? (c.g > c.r ? "right" : c.r > c.g ? "wrong" : "none") : "";
            Assert.Equal("right right right right right wrong none", string.Join(" ", new[] { "span7", "span8", "span2", "span6", "span9", "span4", "span3" }.Select(Mark)));
        }

        /// <summary>
        /// Reverse patterns are answered from their last stimulus; a pattern not answered in full
        /// makes the next one shorter.
        /// </summary>
        [Fact]
        public void AReversePatternIsAnsweredBackwardsAndAFailedOneShortensTheNext()
        {
            PlayerLoop.Reset();
            var set = new GameObject("set").AddComponent<SpanStimulusSet>();
            set.stimuli = Enumerable.Range(1, 4).Select(i => new GameObject("span" + i).AddComponent<NewSpanObject>()).ToList();
            set.stimuli.ForEach(s => s.StimNumber = set.stimuli.IndexOf(s) + 1);
            SpanPattern.ClearAll();
            SpanPattern.Initialize(false, true);
            SpanPattern.ResetForNextPattern();
            SpanPattern.LoadNextPattern();

            Assert.False(SpanPattern.Answer(SpanPattern.CurrentPattern[0]));
            Assert.True(SpanPattern.ResponseIsDone);
            SpanPattern.ResetForNextPattern();
            SpanPattern.LoadNextPattern();
            Assert.Equal(1, SpanPattern.PatternLength);
            Assert.True(SpanPattern.Answer(SpanPattern.CurrentPattern[0]));
        }
    }
}
