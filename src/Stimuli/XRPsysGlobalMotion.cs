/*
 * Turns an editor-configured global motion stage into a running task. When the framework creates
 * the controller, the bootstrapper initializes the chosen difficulty algorithm, has the stage info
 * build the moving-dot RdkConfig, and wraps it with trial, grid and renderer settings in one
 * XRPsysGlobalMotionTaskConfig. Separately, SetContextResources publishes the eye-tracking objects
 * and timing durations into a shared service context keyed by the stage info type. The stage info
 * holds every editable parameter, plus the option objects for motion, boundary and difficulty, and
 * carries a migration for older saved stages. The trailing classes only expose existing difficulty
 * algorithms to the editor.
 */
namespace Stimuli {

    using Stimuli.Serialization.Migration;
    using Stimuli.Utilities;

    using BGC.Parameters;

    using RDK;
    using XRPsysGlobalMotion;
    using Algorithm.AdaptiveDifficultyAlgorithm;
    using MoreMountains.Tools;

    /// <summary>
    /// Bridges XRPsysGlobalMotionTaskStageInfo to XRPsysGlobalMotionTaskController; the stage info
    /// must be of that type and the view elements must be
    /// XRPsysGlobalMotionTaskControllerViewElements for the casts below to succeed.
    /// </summary>
    public class XRPsysGlobalMotionTaskBootstrapper : GeneralTaskBootstrapper {

        /// <summary>
        /// Set by CreateTaskConfig and replaced with a new object on every controller creation.
        /// </summary>
        private XRPsysGlobalMotionTaskConfig taskConfig;

        /// <summary>
        /// A direct cast, so a stage info of any other type throws InvalidCastException on first
        /// access.
        /// </summary>
        protected XRPsysGlobalMotionTaskStageInfo _globalMotionStageInfo => (XRPsysGlobalMotionTaskStageInfo)_StageInfo;

        /// <summary>
        /// Registers per-stage resources by string key so other components can fetch them from the
        /// context without a reference to this bootstrapper; the keys are not always the property
        /// names, for example PostFixationBlankMS is published as "PostFixationBlankDuration".
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo) {
            // The context id comes from the stage info type, so every global motion stage writes
            // into the same context under the same keys.
            var taskStageContext = GlobalServiceProvider.GetContextId<XRPsysGlobalMotionTaskStageInfo>();
            // The 'as' cast yields null for any other view element type, and reading
            // eyeTrackerProxy from that null then throws NullReferenceException.
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(taskStageContext, "eyeTrackerProxy", (_ViewElements as XRPsysGlobalMotionTaskControllerViewElements).eyeTrackerProxy);
            GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(taskStageContext, "eyeFixationTracker", (_ViewElements as XRPsysGlobalMotionTaskControllerViewElements).eyeFixationTracker);
            // This is the integer StimulusDurationMS field (editor default 200 ms), not the double
            // StimulusDurationMs (default 2000 ms) that BuildConfig puts into the RdkConfig; the
            // two are edited and stored separately.
            GlobalServiceProvider.AddResourceToContext<int>(taskStageContext, "StimulusDuration", _globalMotionStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(taskStageContext, "DurableFixationDuration", _globalMotionStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext<int>(taskStageContext, "AttentionCueDuration", _globalMotionStageInfo.AttentionCueDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(taskStageContext, "PostFixationBlankDuration", _globalMotionStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext<int>(taskStageContext, "FeedbackDuration", _globalMotionStageInfo.FeedbackDuration);
        }

        /// <summary>
        /// Builds the whole runtime config from the current stage info values, so any edits made
        /// before controller creation are reflected.
        /// </summary>
        private XRPsysGlobalMotionTaskConfig CreateTaskConfig() {
            
            // May be null when no difficulty algorithm has been chosen; the null-conditional call
            // below skips initialization in that case, and the same null then reaches BuildConfig
            // and DifficultyAlgorithm.
            var difficultyAlgorithm = _globalMotionStageInfo.Algorithm;
            
            // Initialize runs before BuildConfig, so the algorithm has already been initialized
            // when BuildConfig hands it to the motion option.
            difficultyAlgorithm?.Initialize();
            
            // BuildConfig dereferences MotionAlgorithm and BoundaryHandler without null checks, so
            // both must be selected in the editor before this runs.
            var baseConfig = _globalMotionStageInfo.BuildConfig(difficultyAlgorithm);
            
            // The same option instance that BuildConfig just initialized with the difficulty
            // algorithm.
            var motionAlgorithmOption = _globalMotionStageInfo.MotionAlgorithm;
            
            // The editor stores locations and separations as doubles while the config takes
            // floats, so they are narrowed here; a double beyond float range becomes infinity.
            taskConfig = new XRPsysGlobalMotionTaskConfig()
            {
                InterTrialIntervalMinimum = _globalMotionStageInfo.InterTrialIntervalMinimumMS, // Set task specific parameters
                InterTrialIntervalMaximum = _globalMotionStageInfo.InterTrialIntervalMaximumMS,
                UseLocationOverride = _globalMotionStageInfo.UseLocationOverride,
                HorizontalLocation = (float) _globalMotionStageInfo.HorizontalLocation,
                VerticalLocation = (float) _globalMotionStageInfo.VerticalLocation,
                UseCorrectIncorrect = _globalMotionStageInfo.UseCorrectIncorrect,
                NumLefts = _globalMotionStageInfo.NumLefts,
                NumRights = _globalMotionStageInfo.NumRights,
                DifficultyAlgorithm = difficultyAlgorithm,
                StepAndApplyMotionParams = motionAlgorithmOption.ApplyToConfig,
                RendererConfig = new XRPsysGlobalMotionTaskRdkStimulusRendererConfig
                {
                    RdkConfig = baseConfig,
                    SimulationFrameRate = _globalMotionStageInfo.SimulationFrameRate,
                    AutoRestart = _globalMotionStageInfo.AutoRestart,
                    Seed = _globalMotionStageInfo.Seed
                },
                GridConfig = new XRPsysGlobalMotionTaskGridConfig() {
                numSpotsVertical = _globalMotionStageInfo.NumSpotsVertical,
                VerticalDegreeSeparation = (float) _globalMotionStageInfo.VerticalDegreeSeparation,
                numSpotsHorizontal = _globalMotionStageInfo.NumSpotsHorizontal,
                HorizontalDegreeSeparation = (float) _globalMotionStageInfo.HorizontalDegreeSeparation
                }
            };


            return taskConfig;

        }

        /// <summary>
        /// Each call builds a new controller and a new config, and re-initializes the selected
        /// difficulty algorithm through CreateTaskConfig.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController() {
            var controller = new XRPsysGlobalMotionTaskController();
            controller.Configure(
                    new XRPsysGlobalMotionTaskControllerConfig {
                        viewElements = _ViewElements,
                        taskConfig = CreateTaskConfig(),
                    }
                );
            return controller;
        }

        protected override void OnTaskFinished() {
        }
    }


    // StageVersion(2) pairs with the StageMigration(2) method below; each
    // IntFieldDisplay/DoubleFieldDisplay gives the editor key, label, default, minimum and
    // maximum, and the key links to a property through DisplayInputField.
    [PropertyChoiceTitle("XRPsys: Global Motion", "XRPsysGlobalMotion")]
    [PropertyChoiceInfo("XRPsys Global Motion")]
    [StageVersion(2)]
    [StringFieldDisplay("StageLabel", "Stage Label", "Global Motion Task")]
    [IntFieldDisplay("InterTrialIntervalMinimum", "Inter-trial Interval Minimum", 1000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("InterTrialIntervalMaximum", "Inter-trial Interval Maximum", 3000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusDurationMS", "Stimulus Duration", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("PostFixationMS", "Post Fixation Time", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("NumSpotsVertical", "Vertical Number of Spots", 0, 0, int.MaxValue, "")]
    [DoubleFieldDisplay("VerticalDegreeSeparation", "Vertical Spot Separation (in Visual Angle)", 0, 0, double.MaxValue, "degrees")]
    [IntFieldDisplay("NumSpotsHorizontal", "Horizontal Number of Spots", 0, 0, int.MaxValue, "")]
    [DoubleFieldDisplay("HorizontalDegreeSeparation", "Horizontal Spot Separation (in Visual Angle)", 0, 0, double.MaxValue, "degrees")]
    [BoolDisplay("UseLocationOverride", "Use Location Override", false)]
    [DoubleFieldDisplay("HorizontalLocation", "Horizontal Location (in grid coordinates)", 0, double.MinValue, double.MaxValue, "")]
    [DoubleFieldDisplay("VerticalLocation", "Vertical Location(in grid coordinates)", 0, double.MinValue, double.MaxValue, "")]
    [BoolDisplay("UseCorrectIncorrect", "Use Correct/Incorrect", true)]
    [IntFieldDisplay("NumLefts", "Number of Lefts (per shuffled batch)", 5, 0, int.MaxValue, "")]
    [IntFieldDisplay("NumRights", "Number of Rights (per shuffled batch)", 5, 0, int.MaxValue, "")]
    [DoubleFieldDisplay("ApertureRadiusDeg", "Aperture Radius", 2.5, 0.1, 90, "°")]
    [DoubleFieldDisplay("DotDensity", "Dot Density", 3.5, 0.1, 50, "dots/deg�")]
    [DoubleFieldDisplay("DotSizeArcmin", "Dot Size", 14, 1, 200, "arcmin")]
    [DoubleFieldDisplay("DotSpeedDegPerSec", "Dot Speed", 5, 0.1, 100, "�/s")]
    [DoubleFieldDisplay("StimulusDurationMs", "Stimulus Duration", 2000, 100, 60000, "ms")]
    [DoubleFieldDisplay("DotLifetimeMs", "Dot Lifetime", 250, 10, 10000, "ms")]
    [DoubleFieldDisplay("BaseDirectionDeg", "Base Direction", 0, 0, 360, "�")]
    [IntFieldDisplay("SimulationFrameRate", "Simulation Frame Rate", 60, 1, 240, "Hz")]
    [BoolDisplay("AutoRestart", "Auto Restart", true)]
    [IntFieldDisplay("Seed", "Random Seed (-1 = random)", -1, -1, int.MaxValue, "")]
    public class XRPsysGlobalMotionTaskStageInfo : GeneralBatteryStageInfo {


        // The timing, grid, location and trial-count properties have no initializers, so a stage
        // built in code without the editor starts them at 0 or false instead of the attribute
        // defaults.
        [DisplayInputField("InterTrialIntervalMinimum")] public int InterTrialIntervalMinimumMS { get; set; }
        [DisplayInputField("InterTrialIntervalMaximum")] public int InterTrialIntervalMaximumMS { get; set; }

        [DisplayInputField("DurableFixationTimeMS")] public int DurableFixationTimeMS { get; set; }
        [DisplayInputField("StimulusDurationMS")] public int StimulusDurationMS { get; set; }
        [DisplayInputField("AttentionCueDurationMS")] public int AttentionCueDurationMS { get; set; }
        // Editor key "PostFixationMS" feeds the property PostFixationBlankMS.
        [DisplayInputField("PostFixationMS")] public int PostFixationBlankMS { get; set; }
        [DisplayInputField("FeedbackDuration")] public int FeedbackDuration { get; set; }

        // With the editor default of 0 spots in both directions, the grid is empty unless these
        // are set.
        [DisplayInputField("NumSpotsVertical")] public int NumSpotsVertical { get; set; }
        [DisplayInputField("VerticalDegreeSeparation")] public double VerticalDegreeSeparation { get; set; }

        [DisplayInputField("NumSpotsHorizontal")] public int NumSpotsHorizontal { get; set; }
        [DisplayInputField("HorizontalDegreeSeparation")] public double HorizontalDegreeSeparation { get; set; }

        // HorizontalLocation and VerticalLocation are passed to the config whether or not this
        // flag is set; they are the only fields here allowed negative values (down to
        // double.MinValue).
        [DisplayInputField("UseLocationOverride")] public bool UseLocationOverride { get; set; }
        [DisplayInputField("HorizontalLocation")] public double HorizontalLocation { get; set; }
        [DisplayInputField("VerticalLocation")] public double VerticalLocation { get; set; }

        [DisplayInputField("UseCorrectIncorrect")] public bool UseCorrectIncorrect { get; set; }

        // Both default to 5 in the editor, giving a batch of 10 trials split evenly between the
        // two directions.
        [DisplayInputField("NumLefts")] public int NumLefts { get; set; }
        [DisplayInputField("NumRights")] public int NumRights { get; set; }

        // The dot settings carry initializers equal to their attribute defaults, so they hold the
        // same values with or without the editor.
        [DisplayInputField("ApertureRadiusDeg")] public double ApertureRadiusDeg { get; set; } = 2.5;
        [DisplayInputField("DotDensity")] public double DotDensity { get; set; } = 3.5;
        [DisplayInputField("DotSizeArcmin")] public double DotSizeArcmin { get; set; } = 14;
        [DisplayInputField("DotSpeedDegPerSec")] public double DotSpeedDegPerSec { get; set; } = 5;
        // Separate from the integer StimulusDurationMS above; only this double reaches the
        // RdkConfig, bounded in the editor to 100 to 60000 ms.
        [DisplayInputField("StimulusDurationMs")] public double StimulusDurationMs { get; set; } = 2000;
        [DisplayInputField("DotLifetimeMs")] public double DotLifetimeMs { get; set; } = 250;
        [DisplayInputField("BaseDirectionDeg")] public double BaseDirectionDeg { get; set; }
        [DisplayInputField("SimulationFrameRate")] public int SimulationFrameRate { get; set; } = 60;
        [DisplayInputField("AutoRestart")] public bool AutoRestart { get; set; } = true;
        // Passed unchanged into the renderer config; the editor label marks -1 as random.
        [DisplayInputField("Seed")] public int Seed { get; set; } = -1;

        // AppendSelection restricts the editor choice to the listed types; BuildConfig uses the
        // chosen option both to create the motion algorithm and to adjust the finished config.
        [AppendSelection(new[]
        {
            typeof(GlobalMotionIntegrationOption),
            typeof(WhiteNoiseOption),
            typeof(BrownianMotionOption),
            typeof(MovshonNewsomeOption),
            typeof(LimitedLifetimeOption),
        })]
        public IRdkMotionAlgorithmOption MotionAlgorithm { get; set; }

        // The chosen option supplies a new boundary object through CreateBoundary each time
        // BuildConfig runs.
        [AppendSelection(new[]
        {
            typeof(ReRandomizeBoundaryOption),
            typeof(BoxWrapBoundaryOption),
            typeof(AngularOffsetWrapBoundaryOption),
        })]
        public IRdkBoundaryOption BoundaryHandler { get; set; }

        // The editor offers only these difficulty schemes; the chosen one is initialized in
        // CreateTaskConfig and stored in the task config as DifficultyAlgorithm.
        [AppendSelection(new[]
        {
            typeof(GlobalMotionSimpleStaircaseAlgorithm),
            typeof(GlobalMotionStandardProgressionAlgorithm),
            typeof(GlobalMotionStandardProgressionMaxErrorsAlgorithm),
            typeof(GlobalMotionBlockAccuracyAlgorithm),
            typeof(GlobalMotionLivesDifficultyAlgorithm),
            typeof(GlobalMotionOnlineWeightedAccuracyAlgorithm),
            typeof(GlobalMotionRecencyWeightedAccuracyAlgorithm),
            typeof(GlobalMotionFixedTrialsAlgorithm),
            typeof(GlobalMotionFixedDifficultyAlgorithm),
        })]
        [PropertyGroupTitle("Adaptive Difficulty Algorithm")]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Each key string pairs with the dot setting of the same editor key through
        // DisplayInputFieldKey; BuildConfig reads only the plain values.
        [DisplayInputFieldKey("ApertureRadiusDeg")] public string ApertureRadiusDegKey { get; set; }
        [DisplayInputFieldKey("DotDensity")] public string DotDensityKey { get; set; }
        [DisplayInputFieldKey("DotSizeArcmin")] public string DotSizeArcminKey { get; set; }
        [DisplayInputFieldKey("DotSpeedDegPerSec")] public string DotSpeedDegPerSecKey { get; set; }
        [DisplayInputFieldKey("StimulusDurationMs")] public string StimulusDurationMsKey { get; set; }
        [DisplayInputFieldKey("DotLifetimeMs")] public string DotLifetimeMsKey { get; set; }
        [DisplayInputFieldKey("BaseDirectionDeg")] public string BaseDirectionDegKey { get; set; }
        [DisplayInputFieldKey("SimulationFrameRate")] public string SimulationFrameRateKey { get; set; }
        [DisplayInputFieldKey("AutoRestart")] public string AutoRestartKey { get; set; }
        [DisplayInputFieldKey("Seed")] public string SeedKey { get; set; }

        // The stage type text is fixed, while the list text and name both come from StageLabel.
        public override string DisplayStageTypeText => "XRPsys Global Motion Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // Builds a new RdkConfig on every call, with a fresh motion algorithm and boundary, then
        // lets the motion option tailor it using the given difficulty algorithm, which may be
        // null.
        public RdkConfig BuildConfig(IAdaptiveDifficultyAlgorithm algorithm) {
            // Double settings are narrowed to float; the aperture is given as a factory, so the
            // consumer creates a CircularAperture for whatever radius it passes.
            var config = new RdkConfig {
                ApertureRadiusDeg = (float) ApertureRadiusDeg,
                DotDensity = (float) DotDensity,
                DotSizeArcmin = (float) DotSizeArcmin,
                DotSpeedDegPerSec = (float) DotSpeedDegPerSec,
                StimulusDurationMs = (float) StimulusDurationMs,
                DotLifetimeMs = (float) DotLifetimeMs,
                FrameRate = SimulationFrameRate,
                Algorithm = MotionAlgorithm.CreateAlgorithm(),
                Boundary = BoundaryHandler.CreateBoundary(),
                CreateAperture = r => new CircularAperture(r),
            };
            
            // Turns the editor angle into direction components; the editor bounds it to 0 to 360
            // degrees.
            RdkDirectionUtil.FromDegrees((float) BaseDirectionDeg, out float x, out float y, out float z);
            config.SignalDirection = new UnityEngine.Vector3(x, y, z);
            // The option is initialized with the difficulty algorithm before it edits the config,
            // and this instance is the one whose ApplyToConfig the task config later stores.
            MotionAlgorithm.Initialize(algorithm);
            // Runs last, so any field it writes overrides the values set above, including
            // SignalDirection.
            MotionAlgorithm.ApplyToConfig(config);
            return config;
        }

        // Tagged for version 2 to match the class StageVersion; it works on the raw stage JSON
        // object.
        [StageMigration(2)]
        private static void MigrateV1ToV2_MotionAlgorithmValueSources(
            LightJson.JsonObject stage) {
            // Rewrites the motion algorithm fields of an older stage into fixed value sources so
            // that version 2 loading can read them.
            RdkMotionAlgorithmMigrations.WrapMotionAlgorithmFieldsAsFixedValueSources(stage);
        }
    }

    /* BEGIN DIFFICULTY ALGORITHMS */

    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue, "")]
    public class GlobalMotionSimpleStaircaseAlgorithm : SimpleStaircaseDifficultyAlgorithm { }
    

    /// <summary>
    /// Adds no code to its base class; the attributes only declare the editor fields with their
    /// defaults and bounds, here a minimum-correct count per level where the next class uses
    /// maximum errors.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionStandardProgressionAlgorithm : StandardDifficultyProgressionAlgorithm { }


    /// <summary>
    /// Same shape as the class above except for MaximumErrorsToAdvance, whose editor minimum and
    /// default are both 0.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm { }

    
    /// <summary>
    /// Editor defaults ask for 3 correct out of a 5-trial block; the two counts are bounded
    /// separately, so nothing here keeps the minimum correct at or below the block size.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionBlockAccuracyAlgorithm : BlockAccuracyAlgorithm { }


    /// <summary>
    /// Has no starting difficulty field, unlike the other schemes; every count has an editor
    /// minimum of 1.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, int.MaxValue, "")]
    public class GlobalMotionLivesDifficultyAlgorithm : LivesDifficultyAlgorithm { }

    
    /// <summary>
    /// All cutoffs and ratios are bounded 0 to 1, with defaults of 0.6 and 0.8 for the cutoffs and
    /// 0.95 for Beta.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0d, 1d, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0d, 1d, "")]
    [DoubleFieldDisplay("StartingRatio", "Starting Ratio", 0.75, 0d, 1d, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0d, 1d, "")]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0d, 1d, "")]
    public class GlobalMotionOnlineWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm { }

    
    /// <summary>
    /// Differs from the class above by an InitialRatio and a separate ProgressionRatio in place of
    /// StartingRatio.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0d, 1d, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0d, 1d, "")]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", 0.75, 0d, 1d, "")]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", 0.75, 0d, 1d, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0d, 1d, "")]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0d, 1d, "")]
    public class GlobalMotionRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm { }

    
    /// <summary>
    /// Trials is a single free-text field whose default is a comma-separated list of levels 1 to 7;
    /// nothing here parses or checks it.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class GlobalMotionFixedTrialsAlgorithm : FixedTrialsDifficultyAlgorithm { }

    
    /// <summary>
    /// Exposes one field, the difficulty level used for every trial, with an editor minimum of 1.
    /// </summary>
    [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, int.MaxValue, "")]
    public class GlobalMotionFixedDifficultyAlgorithm : FixedDifficultyAlgorithm { }
}
