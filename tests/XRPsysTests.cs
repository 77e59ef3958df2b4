using System;
using System.IO;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using Launch;
using LightJson;
using RDK;
using Stimuli;
using UnityEngine;
using XRPsysCSF;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// The XRPsys vision stages, each through its bootstrapper; the stage migrations and the
    /// dots' settings; the motion algorithms' rules; the eye tracker in mouse mode; the trail
    /// making panel's quit.
    /// </summary>
    [Collection("PlayerLoop")]
    public class XRPsysTests
    {
        /// <summary>
        /// The example's logs, from one run: every answer "left", so each staircase (up a level on
        /// a hit, down on an error) moves with the trials' sides, and the level's size, contrast or
        /// coherence with it; the fixation stability's first trial is broken by a look away.
        /// </summary>
        private static readonly Lazy<string> Session = new Lazy<string>(() => Run(Example("xrpsys.json"), Example("xrpsys.txt")));

        /// <summary>
        /// Each stage of the example through its bootstrapper: its summary in the battery log
        /// (trials/right/final difficulty) and a column of its trial rows.
        /// </summary>
        [Theory]
        [InlineData(0, "XRPsysAcuity.json", "Size", "10 9 10 10 9 10", "6/3/2")]
        [InlineData(1, "XRPsysCSF.json", "Difficulty", "1 2 3 4 3 2", "6/3/1")]
        [InlineData(2, "XRPsysCSF_2.json", "Difficulty", "1 1 2 3 4 3", "6/3/2")]
        [InlineData(3, "XRPsysFixationStability.json", "FixationBreaks", "1 0 0", "3/2/null")]
        [InlineData(4, "XRPsysGlobalMotion.json", "CoherencePercent", "80 80 80 80 70 60", "6/3/4")]
        [InlineData(5, "XRPsysBase.json", "ReactionTimeMS", "17", "1/1/null")]
        public void EachStageRunsThroughItsBootstrapper(int stage, string log, string column, string values, string summary)
        {
            JsonValue data = DmccAxCptTests.Data(Session.Value, "Battery.json")[stage]["Data"];

            Assert.Equal(summary, $"{data["TotalTrials"].AsInteger}/{data["NumCorrect"].AsInteger}/{data["FinalDifficulty"]}");
            Assert.Equal(values, string.Join(" ", DmccAxCptTests.Data(Session.Value, log).Where(r => r["Event"].AsString == "Trial").Select(r => r[column].AsNumber)));
        }

        /// <summary>
        /// A stage alone, answered by the input's lines (split at '|'), to its summary in the battery
        /// log: an acuity stage on the block accuracy algorithm (blocks of two, one right to advance)
        /// ends at its rule's trial count, its seventh click left unused; a fixation stability trial
        /// whose gaze never reaches the target starts forced and is wrong.
        /// </summary>
        [Theory]
        [InlineData(@"{""Type"": ""XRPsysAcuityTask"", ""Adaptive Difficulty Algorithm"": {""Type"": ""AcuityBlockAccuracyAlgorithm"",
            ""TrialsPerBlock"": 2, ""MinimumCorrectToAdvance"": 1, ""Termination Rule"": {""Type"": ""TrialCount"", ""TrialCount"": 6}}}",
            "mouse 0,0|click left|click left|click left|click left|click left|click left|click left", "6/3/4")]
        [InlineData(@"{""Type"": ""XRPsysFixationStability"", ""StimulusFlickerDurationMaximumMS"": 3000}", "mouse 10,0", "1/0/null")]
        public void AStageEndsByItsTrialCountAndAForcedFixationIsWrong(string stage, string input, string summary)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "battery.json"), "{\"Stages\": [" + stage + "]}");
            File.WriteAllLines(Path.Combine(folder, "input.txt"), input.Split('|'));

            string session = Run(Path.Combine(folder, "battery.json"), Path.Combine(folder, "input.txt"));

            JsonValue data = DmccAxCptTests.Data(session, "Battery.json")[0]["Data"];
            Assert.Equal(summary, $"{data["TotalTrials"].AsInteger}/{data["NumCorrect"].AsInteger}/{data["FinalDifficulty"]}");
        }

        /// <summary>
        /// A version-1 CSF stage's Gabor fields become the group of its mode: the orientation, a
        /// half-turn fraction, in degrees, and the temporal frequency where the mode has one; no
        /// mode named is static.
        /// </summary>
        [Theory]
        [InlineData(null, "tilted 45 deg left")]
        [InlineData("Flickering", "tilted 45 deg left, flickering at 8 Hz")]
        [InlineData("Drifting", "at 45 deg, drifting left at 8 Hz")]
        public void AVersion1CSFStageMovesItsGaborModeIntoAGroup(string mode, string described)
        {
            string modeField = mode == null ? "" : $@", ""GaborMode"": ""{mode}""";
            var stage = (XRPsysCSFTaskStageInfo)BatteryFile.Parse($@"{{""Stages"": [{{""Type"": ""XRPsysCSF"",
                ""Gabor Properties"": {{""Type"": ""Default"", ""StimOrientation"": 0.25, ""TemporalFrequency"": 8{modeField}}}}}]}}").stages[0];

            Assert.Equal(described, stage.GaborProperties.GaborMode.BuildBehavior().Describe(true));
        }

        /// <summary>
        /// A version-1 global motion stage's motion levels, plain numbers, become fixed value
        /// sources; its other fields stay.
        /// </summary>
        [Fact]
        public void AVersion1GlobalMotionStageWrapsItsMotionLevelsAsFixedValueSources()
        {
            var stage = (XRPsysGlobalMotionTaskStageInfo)BatteryFile.Parse(@"{""Stages"": [{""Type"": ""XRPsysGlobalMotion"",
                ""Motion Algorithm"": {""Type"": ""MovshonNewsome"", ""CoherencePercent"": 30, ""Interleave"": 2}}]}").stages[0];

            var option = (MovshonNewsomeOption)stage.MotionAlgorithm;
            Assert.Equal(30, ((FixedValueSource)option.Coherence).Value);
            Assert.Equal(2, option.Interleave);
        }

        /// <summary>
        /// The dots' settings: the stage's, the signal moving at the base direction, the chosen
        /// algorithm and boundary, and the motion option's level at the algorithm's difficulty.
        /// </summary>
        [Fact]
        public void BuildConfigTakesTheStageAndTheLevelOfItsDifficulty()
        {
            var stage = (XRPsysGlobalMotionTaskStageInfo)BatteryFile.Parse(@"{""Stages"": [{""Type"": ""XRPsysGlobalMotion"",
                ""BaseDirectionDeg"": 90, ""DotSpeedDegPerSec"": 8, ""Boundary Handler"": {""Type"": ""AngularOffsetWrap""},
                ""Motion Algorithm"": {""Type"": ""WhiteNoise"", ""CoherencePercent"": {""Type"": ""DifficultyValueSource"",
                    ""Difficulty Translation"": {""Type"": ""LinearDifficultyTranslation"", ""StartValue"": 80, ""StepSize"": -10}}},
                ""Adaptive Difficulty Algorithm"": {""Type"": ""GlobalMotionSimpleStaircaseAlgorithm"", ""StartingDifficulty"": 3}}]}").stages[0];
            stage.Algorithm.Initialize();

            RdkConfig config = stage.BuildConfig(stage.Algorithm);

            Assert.Equal(60f, config.CoherencePercent);
            Assert.Equal(8f, config.DotSpeedDegPerSec);
            Assert.Equal(2000f, config.StimulusDurationMs);
            Assert.True(Vector3.Distance(Vector3.up, config.SignalDirection) < 1e-5f);
            Assert.IsType<WhiteNoiseAlgorithm>(config.Algorithm);
            Assert.IsType<AngularOffsetWrapBoundary>(config.Boundary);
        }

        private static (DotData[] dots, RdkContext ctx) Dots(IMotionAlgorithm algorithm, int count, float coherence)
        {
            var config = new RdkConfig
            {
                Algorithm = algorithm, Boundary = new ReRandomizeBoundary(), DotCountOverride = count,
                CoherencePercent = coherence, DotLifetimeMs = 1e6f, ApertureRadiusDeg = 50f,
            };
            var ctx = new RdkContext(config, new System.Random(1));
            var dots = new DotData[ctx.Derived.DotCount];
            algorithm.InitializeDots(dots, ctx);
            return (dots, ctx);
        }

        /// <summary>
        /// White noise and Brownian motion move exactly round(count x coherence) signal dots a
        /// frame.
        /// </summary>
        [Theory]
        [InlineData(typeof(WhiteNoiseAlgorithm))]
        [InlineData(typeof(BrownianMotionAlgorithm))]
        public void EachFrameMovesTheExactSignalCount(Type algorithm)
        {
            var (dots, ctx) = Dots((IMotionAlgorithm)Activator.CreateInstance(algorithm), 150, 30f);
            for (int frame = 0; frame < 10; frame++)
            {
                ctx.Config.Algorithm.UpdateFrame(dots, frame, ctx);
                Assert.Equal(45, dots.Count(d => d.SequenceGroup == 1));
            }
        }

        /// <summary>
        /// Movshon-Newsome moves one interleave group a frame: dot i on the frames where
        /// frame % 3 == i % 3.
        /// </summary>
        [Fact]
        public void EachFrameMovesOneInterleaveGroup()
        {
            var (dots, ctx) = Dots(new MovshonNewsomeAlgorithm(3), 30, 50f);
            for (int frame = 0; frame < 6; frame++)
            {
                DotData[] before = (DotData[])dots.Clone();
                ctx.Config.Algorithm.UpdateFrame(dots, frame, ctx);
                Assert.All(Enumerable.Range(0, dots.Length), i =>
                    Assert.Equal(i % 3 == frame % 3, dots[i].X != before[i].X || dots[i].Y != before[i].Y));
            }
        }

        /// <summary>
        /// Limited lifetime, under 50% coherence, never lets a dot take two signal steps in a
        /// row; at 50% and over it does.
        /// </summary>
        [Theory]
        [InlineData(40f, false)]
        [InlineData(90f, true)]
        public void UnderHalfCoherenceNoDotTakesTwoSignalStepsInARow(float coherence, bool twoInARow)
        {
            var (dots, ctx) = Dots(new LimitedLifetimeAlgorithm(1), 100, coherence);
            float step = ctx.Derived.VelocityPxPerFrame;
            bool[] lastWasSignal = new bool[dots.Length];
            bool seen = false;
            for (int frame = 0; frame < 20; frame++)
            {
                DotData[] before = (DotData[])dots.Clone();
                ctx.Config.Algorithm.UpdateFrame(dots, frame, ctx);
                for (int i = 0; i < dots.Length; i++)
                {
                    bool signal = Math.Abs(dots[i].X - before[i].X - step) < 1e-3f && Math.Abs(dots[i].Y - before[i].Y) < 1e-3f;
                    seen |= signal && lastWasSignal[i];
                    lastWasSignal[i] = signal;
                }
            }
            Assert.Equal(twoInARow, seen);
        }

        /// <summary>
        /// The eye tracker as the scene holds it, in mouse mode, on a durable fixation time of
        /// 0.5 s: the pointer on the target starts a fixation, durable after 0.5 s, and its
        /// leaving ends it after the grace period, a break that reaches a limit of one.
        /// </summary>
        [Fact]
        public void TheMouseStartsADurableFixationAndABreakIsCounted()
        {
            PlayerLoop.Reset();
            var elements = ((MonoBehaviour)Scenes.Create(typeof(XRPsysAcuityTaskBootstrapper)))
                .GetComponentInChildren<XRPsys.XRPsysEyeTrackingTaskViewElements>();
            EyeFixationTracker tracker = elements.eyeFixationTracker;
            bool limitReached = false;
            tracker.OnFixationBreakLimitReached += () => limitReached = true;
            tracker.SetFixationBreakLimit(1);
            Input.mousePosition = Vector3.zero;
            tracker.BeginMonitoring(0.5f, tracker.type, tracker.fixationTarget, trackFixationBreaks: true);
            string Status(float seconds)
            {
                PlayerLoop.RunFor(seconds);
                return tracker.fixationImageReactor.textDisplay.text;
            }

            Assert.Equal("Fixated", Status(0.1f));
            Assert.Equal("Fixated", Status(0.3f));
            Assert.Equal("Durably Fixated", Status(0.3f));
            Input.mousePosition = new Vector3(10f, 0f, 0f);
            Assert.Equal("Durably Fixated", Status(0.05f));
            Assert.False(limitReached);
            Assert.Equal("Looked away", Status(0.1f));
            Assert.True(limitReached);
            Input.mousePosition = Vector3.zero;
        }

        /// <summary>
        /// The trail making panel's quit: cancelled once, then confirmed, aborts the battery, and
        /// the session log says so.
        /// </summary>
        [Fact]
        public void TheTrailMakingQuitAbortsOnceConfirmed()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Assert.Equal(1, Launcher.Main(new[] { Example("trail-making.json"), "--input", Example("trail-making.txt"), "--out", folder }));
            string log = Directory.GetFiles(folder, "SessionLog.json", SearchOption.AllDirectories).Single();
            Assert.Contains(JsonValue.Parse(File.ReadAllText(log))["Data"].AsJsonArray, e => e["Reason"].AsString == "Quit at stage 1");
        }
    }
}
