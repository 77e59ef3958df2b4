/*
 * Parses a timing object that also holds an unknown array and checks that FromJson copies the
 * three timing values present. VisibleDuration, which is absent, stays at zero.
 */
using GoNoGo;
using LightJson;
using Xunit;

namespace Tests
{
    public class LightJsonDataTests
    {
        [Fact]
        public void TrialTimingReadsKnownKeysAndLeavesMissingOnesAtZero()
        {
            JsonObject json = JsonValue.Parse(
                "{\"TrialDuration\": 2.5, \"AppearTime\": 0.25, \"Unknown\": [1, 2], \"ResponseDuration\": 1}").AsJsonObject;

            GoNoGoTrialTimingData timing = GoNoGoTrialTimingData.FromJson(json);

            Assert.Equal(2.5, timing.TrialDuration);
            Assert.Equal(0.25, timing.AppearTime);
            Assert.Equal(0, timing.VisibleDuration);
            Assert.Equal(1, timing.ResponseDuration);
        }
    }
}
