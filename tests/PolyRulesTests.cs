using System.IO;
using System.Linq;
using LightJson;
using PolyRules;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class PolyRulesTests
    {
        /// <summary>
        /// The example: the plain stage's four trials (right, wrong, right after the answers traded
        /// places, timed out), then the gamified stage's two, each with its summary.
        /// </summary>
        [Fact]
        public void EachStageRunsItsTrialsAndLogsThem()
        {
            string session = Run(Example("poly-rules.json"), Example("poly-rules.txt"));

            Assert.Equal("4:2/2/1 2:2/0/0", string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:{d["TotalCorrect"].AsInteger}/{d["TotalIncorrect"].AsInteger}/{d["TotalTimeouts"].AsInteger}")));
            JsonValue[] rows = DmccAxCptTests.Data(session, "PolyRulesTrial.json").Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("0 0 1 -1", string.Join(" ", rows.Select(r => r["Response"].AsInteger)));
            Assert.Equal("0 1 1 0", string.Join(" ", rows.Select(r => r["CorrectResponse"].AsInteger)));
            Assert.Equal(new[] { false, false, true, false }, rows.Select(r => r["TrialData"]["Swapped"].AsBoolean));
        }

        /// <summary>
        /// Random trials from the shipped data, with the answers trading places before every trial
        /// but the first: each trial has a rule that fits its stimulus, and its right answer is the
        /// one that rule names, in whichever place it stands.
        /// </summary>
        [Fact]
        public void TheRightAnswerFollowsTheRuleWhereverItStands()
        {
            var data = PolyRulesTrialDataConfigSet.FromJson(JsonValue.Parse(File.ReadAllText(Example("../../Resources/PolyRules/default.json"))).AsJsonObject);
            var dataset = new PolyRulesTaskDataset(data, new PolyRulesTaskConfig
            {
                TrialGenerationProps = new RandomTrialGenerationProperties(),
                MinTrialsBetweenSwaps = 1,
                MaxTrialsBetweenSwaps = 1
            });

            for (int i = 0; i < 20; i++)
            {
                PolyRulesTaskDatasetItem item = dataset.NextTrial();
                int rule = item.ruleSet.AnswerFor(item.stimulus);
                Assert.True(rule >= 0);
                Assert.Equal(i > 0, item.swapped);
                Assert.Equal(ShapeBuildInstructions.From(item.ruleSet.answers[rule], data.defaultShape).ToString(),
                    (item.correctIndex == 0 ? item.answer1 : item.answer2).ToString());
            }
        }
    }
}
