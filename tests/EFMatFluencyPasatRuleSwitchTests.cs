using System.IO;
using System.Linq;
using LightJson;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the EFMat fluency, PASAT and rule-switch examples of the start and stages written here,
    /// each a battery file and its input script, and reads their logs: the summary of each task
    /// (tutorials and mock trials write none) and the trial rows. The rule switch draws its trials
    /// with the engine's random numbers, from the seed a new program starts from.
    /// </summary>
    [Collection("PlayerLoop")]
    public class EFMatFluencyPasatRuleSwitchTests
    {
        private static string Totals(string session)
        {
            return string.Join(" ", DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]).Select(d =>
                $"{d["TotalTrials"].AsInteger}:{d["TotalHits"].AsInteger}/{d["TotalMisses"].AsInteger}/{d["TotalNoResponse"].AsInteger}"));
        }

        /// <summary>
        /// The trial rows of each part log of a name, in the order the tasks ran.
        /// </summary>
        private static JsonValue[][] Trials(string session, string log)
        {
            return Directory.GetFiles(session, log + "*.json").OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => DmccAxCptTests.Data(session, f).Where(r => r["Event"].AsString == "Trial").ToArray()).ToArray();
        }

        private static string Stage(string stage)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "battery.json"), "{\"Stages\": [" + stage + "]}");
            File.WriteAllLines(Path.Combine(folder, "input.txt"), new[] { "click readyButton", "click readyButton", "click readyButton" });
            return Run(Path.Combine(folder, "battery.json"), Path.Combine(folder, "input.txt"));
        }

        /// <summary>
        /// Each example runs its stage to its end: a failed practice, the remedial round, an
        /// assessment answered right, wrong and not at all. Fluency: a digit deleted before go, the
        /// countdown ending the assessment at its seventh problem. Rule switch: the letter practice
        /// passed with one error, the number practice failed with two, the mixed one passed with two.
        /// </summary>
        [Theory]
        [InlineData("efmat-fluency", "MathFluency_Trial", "3:2/1/0 3:3/0/0 7:4/1/2")]
        [InlineData("efmat-pasat", "EFMatPasat", "4:2/2/0 4:4/0/0 5:3/1/1")]
        [InlineData("efmat-rule-switch", "EFMatRuleSwitch", "3:2/1/0 3:1/2/0 3:3/0/0 4:2/2/0 8:6/1/1")]
        public void EachExampleRunsItsStage(string example, string log, string totals)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"));

            Assert.Equal(totals, Totals(session));
            Assert.Equal(totals.Split(' ').Length, Trials(session, log).Length);
        }

        /// <summary>
        /// The PASAT's first trial shows only the first number: its row has no sum, and the totals
        /// leave it out.
        /// </summary>
        [Fact]
        public void PasatFirstTrialIsOutOfTheTotals()
        {
            string session = Run(Example("efmat-pasat.json"), Example("efmat-pasat.txt"));

            JsonValue[][] tasks = Trials(session, "EFMatPasat");
            Assert.Equal(tasks.Select(rows => rows.Length - 1), DmccAxCptTests.Data(session, "Battery.json").Select(e => e["Data"]["TotalTrials"].AsInteger));
            Assert.All(tasks, rows => Assert.False(rows[0].AsJsonObject.ContainsKey("CorrectSum")));
            Assert.All(tasks, rows => Assert.All(rows.Skip(1), row => Assert.True(row.AsJsonObject.ContainsKey("CorrectSum"))));
        }

        /// <summary>
        /// With no answer, the letter and the number practice (three trials each) make three errors
        /// and the mixed one four: a single-rule practice fails at its limit, the mixed practice at
        /// its own, and a remedial round follows each failed one only.
        /// </summary>
        [Theory]
        [InlineData(3, 5, "3 3 3 3 4 8")]
        [InlineData(4, 4, "3 3 4 4 8")]
        public void RuleSwitchPracticesFailAtTheirOwnLimits(int single, int mixed, string tasks)
        {
            string session = Stage("{\"Type\": \"EFMatRuleSwitchTask\", \"EnableTutorial\": false, \"ResponseTime\": 0.1, \"ITITime\": 0, \"FeedbackTime\": 0, " +
                $"\"SinglePracticeErrorsForRemedial\": {single}, \"MixedPracticeErrorsForRemedial\": {mixed}}}");

            Assert.Equal(tasks, string.Join(" ", Trials(session, "EFMatRuleSwitch").Select(rows => rows.Length)));
        }

        /// <summary>
        /// The fluency assessment's countdown, started with its first problem, ends it at the first
        /// problem after it runs out (each unanswered problem takes 3.5 s); with none, all 21 run.
        /// </summary>
        [Theory]
        [InlineData(4, 2)]
        [InlineData(10, 3)]
        [InlineData(0, 21)]
        public void FluencyCountdownEndsTheAssessment(int seconds, int problems)
        {
            string session = Stage("{\"Type\": \"EFMatFluencyTask\", \"TaskOnly\": true, \"ResponseTime\": 2, " + $"\"AssessmentTimer\": {seconds}}}");

            Assert.Equal(problems, Trials(session, "MathFluency_Trial").Single().Length);
        }
    }
}
