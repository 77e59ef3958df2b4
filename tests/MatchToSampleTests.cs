using System.Collections.Generic;
using System.IO;
using System.Linq;
using LightJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the match-to-sample task through its panel, from the start's example and from a
    /// battery of one stage, and reads its logs and how long its sample shows.
    /// </summary>
    [Collection("PlayerLoop")]
    public class MatchToSampleTests
    {
        /// <summary>
        /// The example: the failed practice ("circle" answered "square"), the remedial round
        /// after it, then the assessment, answered right, wrong, right and timed out.
        /// </summary>
        [Fact]
        public void TheExampleRunsItsStagesAndLogsTheAssessment()
        {
            string session = Run(Example("match-to-sample.json"), Example("match-to-sample.txt"));

            Assert.Equal("1:0/1/0 1:1/0/0 4:2/1/1", Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, "MatchToSample_3.json").Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("triangle heart star square", string.Join(" ", trials.Select(t => t["Samples"].AsString)));
            Assert.Equal("triangle star star ", string.Join(" ", trials.Select(t => t["Response"].AsString)));
            Assert.Equal(new[] { true, false, true, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        }

        /// <summary>
        /// Unanswered trials, whose sample shows from the end of the inter-trial interval: with
        /// the fixed display, until the display time (2 s) after the responses open (after the
        /// sample's 1.5 s and the 0.5 s delay); else for the sample's own time after they open.
        /// </summary>
        [Theory]
        [InlineData(true, "4.0 4.0 4.0 4.0")]
        [InlineData(false, "3.5 3.5 3.5 3.5")]
        public void TheSampleShowsForTheDisplayTimeOrItsOwn(bool fixedDisplay, string shown)
        {
            var times = new List<float>();
            float since = -1;
            ChegssTests.RunStage(@"{""Type"": ""MatchToSampleTask"", ""TaskOnly"": true, ""FixedStimDuration"": " + (fixedDisplay ? "true" : "false") + "}", out _, () =>
            {
                bool showing = Object.FindObjectsOfType<Image>().Any(i => i.name == "sample1" && i.gameObject.activeInHierarchy);
                if (showing != since >= 0)
                {
                    if (showing)
                    {
                        since = Time.time;
                    }
                    else
                    {
                        times.Add(Time.time - since);
                        since = -1;
                    }
                }
                return true;
            });

            Assert.Equal(shown, string.Join(" ", times.Select(t => t.ToString("0.0"))));
        }
    }
}
