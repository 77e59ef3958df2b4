/*
 * Checks each adaptive difficulty algorithm by reading it from a JSON fragment, initializing it,
 * feeding it a string of hits and misses, and comparing the difficulty after every trial with an
 * expected sequence. Read and Run are the shared path: Read fixes the settings before Initialize
 * takes the starting level, and Run records Difficulty right after each SubmitTrialResult. Beyond
 * stepping, the cases cover the bounds, termination, saving and restoring state, and a stage input
 * that replaces the configured start.
 */
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;
using BGC.Parameters;
using LightJson;
using Stimuli;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each algorithm as a stage file selects it: one of the stage's own subclasses read from JSON
    /// (its declared defaults fill the fields the JSON leaves out), then run on hits and misses.
    /// </summary>
    public class AdaptiveDifficultyAlgorithmTests
    {
        private static T Read<T>(string json) where T : IAdaptiveDifficultyAlgorithm, new()
        {
            var algorithm = new T();
            algorithm.Deserialize(JsonValue.Parse(json).AsJsonObject);
            algorithm.Initialize();
            return algorithm;
        }

        /// <summary>Submits the outcomes ('1' a hit, '0' a miss) and gives the difficulty after each.</summary>
        private static int[] Run(IAdaptiveDifficultyAlgorithm algorithm, string outcomes) =>
            outcomes.Select(c => { algorithm.SubmitTrialResult(c == '1'); return algorithm.Difficulty; }).ToArray();

        [Fact]
        public void StaircaseStepsOnRunsOfHitsAndErrorsWithinBoundsAndEndsByItsTrialCount()
        {
            // Starts at 3 with a ceiling of 4, and the stage's termination rule ends it after ten
            // trials.
            var staircase = Read<GoNoGoSimpleStaircaseDifficultyAlgorithm>(
                @"{""StartingDifficulty"": 3, ""MaximumDifficulty"": 4, ""Termination Rule"": {""Type"": ""TrialCount"", ""TrialCount"": 10}}");
            Assert.Equal(3, staircase.Difficulty);
            // Traced: the second hit in a row steps 3 to 4, and later hits hold at the ceiling 4.
            // A miss between hits breaks the run. Each pair of consecutive misses steps down, 4 to
            // 3 on the eighth trial and 3 to 2 on the tenth.
            Assert.Equal(new[] { 3, 4, 4, 4, 4, 4, 4, 3, 3, 2 }, Run(staircase, "1111010000"));
            Assert.True(staircase.IsDone());

            // A default staircase receives the saved state with true. The test expects the
            // difficulty 2 to carry over but not the finished trial count. It then overrides its
            // count to one trial, so a single result ends it.
            var restored = Read<GoNoGoSimpleStaircaseDifficultyAlgorithm>("{}");
            restored.DeserializeState(staircase.SerializeState(), true);
            Assert.Equal(2, restored.Difficulty);
            Assert.False(restored.IsDone());
            ((TrialCountTermination)restored.TerminationRule).SetTrialCountOverride(1);
            Run(restored, "1");
            Assert.True(restored.IsDone());
        }

        [Fact]
        public void StaircaseStateRestoresItsRunsAndCountsAndAStageInputSetsTheStart()
        {
            var staircase = Read<GoNoGoSimpleStaircaseDifficultyAlgorithm>(@"{""StartingDifficulty"": 5}");
            Run(staircase, "1001");
            var restored = Read<GoNoGoSimpleStaircaseDifficultyAlgorithm>("{}");
            // With false, the counts and current runs still carry over: the original and the
            // restored copy give the same difficulties for the same four outcomes.
            restored.DeserializeState(staircase.SerializeState(), false);
            Assert.Equal(Run(staircase, "1001"), Run(restored, "1001"));

            // An input level replaces the configured start only once Initialize runs again.
            restored.ApplyAlgorithmInput(new IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput(7));
            restored.Initialize();
            Assert.Equal(7, restored.Difficulty);
        }

        [Fact]
        public void StandardProgressionAdvancesPassedLevelsAndStopsAtAFailedOne()
        {
            // Two trials a level, one correct to pass, levels below 4 always passed.
            var span = Read<RecollectSpanStandardAlgorithm>("{}");
            // Traced from level 2: the two misses at levels 2 and 3 still pass, since levels below
            // 4 always pass. Level 4 passes on its one hit. Level 5 gets no hit in its two trials,
            // so it holds at 5 and the run ends.
            Assert.Equal(new[] { 2, 3, 3, 4, 4, 5, 5, 5 }, Run(span, "00001000"));
            Assert.True(span.IsDone());

            var shortCircuited = Read<RecollectSpanStandardAlgorithm>(@"{""StartingDifficulty"": 4, ""MaximumDifficulty"": 5, ""ShortCircuiting"": true}");
            // With short-circuiting, the first hit already passes level 4 and moves to 5 at once.
            // The second hit passes 5, the maximum, and that finishes it.
            Assert.Equal(new[] { 5, 5 }, Run(shortCircuited, "11"));
            Assert.True(shortCircuited.IsDone());
        }

        [Fact]
        public void MaxErrorsProgressionFailsALevelOnTooManyErrors()
        {
            var progression = Read<GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm>(
                @"{""TrialsPerLevel"": 3, ""MaximumErrorsToAdvance"": 1, ""AlwaysAdvancedToDifficulty"": 1}");
            // Traced from level 1: level 1 ends after its third trial and passes. Level 2 then has
            // two misses, more than the one error allowed. Even so, the level is judged only when
            // its third trial ends, so it is not done yet.
            Assert.Equal(new[] { 1, 1, 2, 2, 2 }, Run(progression, "01100"));
            Assert.False(progression.IsDone());
            Run(progression, "1");
            Assert.True(progression.IsDone());
            // A failed level ends the progression without stepping down.
            Assert.Equal(2, progression.Difficulty);
        }

        [Fact]
        public void LivesAlgorithmStepsDownOnLostLivesAndEndsWhenTheyAreSpentOrTheTopIsHeld()
        {
            var lives = Read<RecollectSpanLivesDifficultyAlgorithm>("{}");
            Assert.Equal(2, lives.Difficulty);
            // From the start of 2, a hit steps up to 3. The second miss in a row steps down to 2,
            // and the next hit returns to 3.
            Assert.Equal(new[] { 3, 3, 2, 3, 3 }, Run(lives, "10010"));
            Assert.False(lives.IsDone());
            Run(lives, "0");
            Assert.True(lives.IsDone());

            var top = Read<RecollectSpanLivesDifficultyAlgorithm>(@"{""MaximumDifficulty"": 3}");
            // With the ceiling at 3, the first hit reaches the top. Only the hit on the fourth
            // trial, the second one made at level 3, ends the run.
            Assert.Equal(new[] { 3, 3, 3 }, Run(top, "101"));
            Assert.False(top.IsDone());
            Run(top, "1");
            Assert.True(top.IsDone());
        }

        [Fact]
        public void WeightedAccuracyStepsWhenTheEstimateCrossesACutoffAndRestartsItsRatio()
        {
            // 0.75 rises past 0.8 after five hits and falls below 0.6 after five misses.
            var online = Read<GoNoGoOnlineWeightedAccuracyAlgorithm>("{}");
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 2, 2, 1 }, Run(online, "1111100000"));
            // After the step down, a single hit is expected to bring the level straight back to 2.
            Assert.Equal(new[] { 2 }, Run(online, "1"));

            var recency = Read<GoNoGoRecencyWeightedAccuracyAlgorithm>(@"{""ProgressionRatio"": 0.79}");
            // With the cutoff lowered to 0.79, four hits step up on the fifth trial. The sixth hit
            // alone steps up again, and afterwards the estimate reads exactly 0.79.
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 3 }, Run(recency, "111111"));
            Assert.Equal(0.79, recency.CurrentAccuracy, 6);

            // The span stage's own recency-weighted algorithm on its defaults rises from level 2.
            var span = new RecollectSpanGamifiedTaskStageInfo();
            // The stage builds its algorithm from the Type named under its key. Initialize is
            // called separately before the run.
            span.Deserialize(JsonValue.Parse(@"{""Adaptive Difficulty Algorithm"": {""Type"": ""RecollectSpanRecencyWeightedAlgorithm""}}").AsJsonObject);
            span.Algorithm.Initialize();
            // With its defaults, the algorithm steps from 2 to 3 on the fifth straight hit.
            Assert.Equal(new[] { 2, 2, 2, 2, 3 }, Run(span.Algorithm, "11111"));
        }

        [Fact]
        public void FixedAlgorithmsGiveTheirListedOrSingleLevel()
        {
            // The list is read with and without spaces after commas. The first level applies
            // before any trial, and each result moves to the next level whatever it was. After the
            // last listed level the algorithm is done.
            var list = Read<RecollectSpanFixedAlgorithm>(@"{""Trials"": ""3, 5,4""}");
            Assert.Equal(3, list.Difficulty);
            Assert.Equal(new[] { 5, 4, 4 }, Run(list, "100"));
            Assert.True(list.IsDone());

            var single = Read<GoNoGoFixedDifficultyAlgorithm>(@"{""FixedDifficulty"": 6}");
            // Results never move the level or end the run, and the maximum reports the same level.
            Assert.Equal(new[] { 6, 6 }, Run(single, "01"));
            Assert.False(single.IsDone());
            Assert.Equal(6, single.MaximumDifficulty);
        }

        [Fact]
        public void BlockAccuracyAdvancesOnPassedBlocksAndRepeatsFailedOnes()
        {
            // Blocks of five, three correct to pass.
            var block = Read<CSFBlockAccuracyAlgorithm>("{}");
            // The first block has three hits in five, so it passes and steps to 2 on its fifth
            // trial. The second block has only two hits, so level 2 repeats.
            Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 2, 2, 2 }, Run(block, "1010100011"));

            var shortCircuited = Read<CSFBlockAccuracyAlgorithm>(@"{""ShortCircuiting"": true}");
            // With short-circuiting, the third hit meets the pass mark and advances on the third
            // trial without waiting for the block to end.
            Assert.Equal(new[] { 1, 1, 2, 2, 2, 2 }, Run(shortCircuited, "111000"));
            Assert.False(shortCircuited.IsDone());
        }
    }
}
