/*
 * Turns an acuity stage's settings into a running task. The bootstrapper registers the
 * eye-tracking components and each phase duration in a shared context under string keys. It then
 * builds a controller from the view elements and a task config that holds the stage's initialized
 * difficulty algorithm, its size and contrast value sources and the correct/incorrect flag.
 * Everything else is editable settings: each display attribute gives an id, label, default, bounds
 * and unit, and the property whose DisplayInputField carries that id receives the value. The Gabor
 * mode options turn their values into behavior objects.
 */
using System;
using System.Threading.Tasks;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.UI.Panels;
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using BGC.Audio;
using BGC.IO;
using BGC.Tasks;
using TaskStimuli;
using TaskStimuli.Views;
using Tobii.Buffering;
using UnityEngine.UI;
using XRPsys;
using XRPsysAcuity;
using XRPsysCSF;
using ContextEventType = PsychTasks.ContextEventType;

namespace Stimuli
{
    /// <summary>
    /// Reads its settings through _stageInfo and _viewElements and needs both to be the
    /// acuity-specific types; a stage or view of another type makes the casts below fail on first
    /// access.
    /// </summary>
    public class XRPsysAcuityTaskBootstrapper : GeneralTaskBootstrapper
    {

        /// <summary>
        /// A direct cast that is evaluated on every access. It throws InvalidCastException, rather
        /// than yielding null, when _stageInfo is not an XRPsysAcuityTaskStageInfo.
        /// </summary>
        protected XRPsysAcuityTaskStageInfo _acuityStageInfo => (XRPsysAcuityTaskStageInfo) _stageInfo;

        /// <summary>
        /// Set by CreateTaskConfig and kept after the config is handed to the controller, so it
        /// stays null until CreateController has run.
        /// </summary>
        private XRPsysAcuityTaskConfig taskConfig;

        /// <summary>
        /// The stageInfo argument is not read; every value comes from _acuityStageInfo and the
        /// acuity view elements.
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo) {

            // The id is requested with only the stage info type as input and no instance, so this
            // stage's values go to whatever context that type maps to.
            Guid contextId = GlobalServiceProvider.GetContextId<XRPsysAcuityTaskStageInfo>();
           
            Debug.Log("ContextID: " + contextId);
           
            // Both lines use an as-cast, so if _viewElements is not
            // XRPsysAcuityTaskControllerViewElements the cast yields null and reading the field
            // throws NullReferenceException.
            GlobalServiceProvider.AddResourceToContext(contextId, "eyeTrackerProxy", (_viewElements as XRPsysAcuityTaskControllerViewElements).eyeTrackerProxy);
            GlobalServiceProvider.AddResourceToContext(contextId, "eyeFixationTracker", (_viewElements as XRPsysAcuityTaskControllerViewElements).eyeFixationTracker);
            // The key strings, casing included, are the names the values are stored under, so any
            // reader must ask for exactly "iTIDuration", "PostFixationBlankDuration" and so on.
            // Each duration is an int in milliseconds passed by value, so the context keeps the
            // number as it was at this call and later edits to the stage info do not reach it.
            GlobalServiceProvider.AddResourceToContext(contextId, "iTIDuration", _acuityStageInfo.ITIDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "StimulusDuration", _acuityStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "DurableFixationDuration", _acuityStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "AttentionCueDuration", _acuityStageInfo.AttentionCueDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "PostFixationBlankDuration", _acuityStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "FeedbackDuration", _acuityStageInfo.FeedbackDuration);
           
        }
        /// <summary>
        /// The config is built before Configure is called. The controller therefore receives an
        /// algorithm that is already initialized and value sources that were already set up with
        /// it. The method returns whatever Configure returns.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController() {
            XRPsysAcuityTaskController controller = new XRPsysAcuityTaskController();
            XRPsysAcuityTaskConfig config = CreateTaskConfig();
            return controller.Configure(new XRPsysAcuityTaskControllerConfig() {
                viewElements = _viewElements,
                taskConfig = config,
            });
        }

        protected override void OnTaskFinished()
        {

        }

        /// <summary>
        /// Uses the algorithm instance stored on the stage info, not a new one. Initialize runs on
        /// that same object on every call, and the config and the stage info refer to one instance.
        /// </summary>
        private XRPsysAcuityTaskConfig CreateTaskConfig() {

            // If no algorithm is set and Algorithm is null, the Initialize call throws
            // NullReferenceException.
            IAdaptiveDifficultyAlgorithm baseDifficultyAlgorithm = _acuityStageInfo.Algorithm;
            baseDifficultyAlgorithm.Initialize();
            // Runs after Initialize so the value sources are handed an algorithm that is already
            // set up. SizeValueSource and ContrastValueSource are read from the stage only after
            // this call.
            this._acuityStageInfo.InitializeValueSources(baseDifficultyAlgorithm);
            
            // UseCorrectIncorrect is a bool, so the config keeps the value it has at this moment.
            taskConfig = new XRPsysAcuityTaskConfig() {
                DifficultyAlgorithm = baseDifficultyAlgorithm,
                SizeValueSource = _acuityStageInfo.SizeValueSource,
                ContrastValueSource = _acuityStageInfo.ContrastValueSource,
                UseCorrectIncorrect = _acuityStageInfo.UseCorrectIncorrect
            };
            return taskConfig;
        }
    }

    [PropertyChoiceTitle("XRPsys: Acuity Task", "XRPsysAcuityTask", ChoiceRenderingModifier.None)]
    [PropertyChoiceInfo("XRPsys Acuity Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Acuity Task")]
    [IntFieldDisplay("InterTrialIntervalDuration", "Inter-trial Interval Duration", 750, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, Int32.MaxValue, "ms")] 
    [IntFieldDisplay("StimulusDurationMS", "Stimulus Duration", 200, 0, Int32.MaxValue, "ms")] 
    [IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("PostFixationMS", "Post Fixation Time", 200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, Int32.MaxValue, "ms")]
    [BoolDisplay("UseCorrectIncorrect", "Use Correct/Incorrect", false)]
    [BoolDisplay("UseScotoma", "Scotoma Enabled", false)]
    [DoubleFieldDisplay("ScotomaWidth", "Scotoma Width (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaHeight", "Scotoma Height (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaRed", "Scotoma Red", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaGreen", "Scotoma Green", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaBlue", "Scotoma Blue", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaAlpha", "Scotoma Alpha", 0, 0, 1, "")]
    public class XRPsysAcuityTaskStageInfo : GeneralBatteryStageInfo
    {
        // DisplayText and DisplayName both return StageLabel, whose default is "Acuity Task",
        // while the stage type text is fixed.
        public override string DisplayStageTypeText => "XRPsys Acuity Task";

        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;

        // Each DisplayInputField id matches a class attribute that supplies the label, the default
        // and the range of 0 to Int32.MaxValue; InterTrialIntervalDuration defaults to 750 ms.
        [DisplayInputField("InterTrialIntervalDuration")]
        public int ITIDurationMS { get; set; }
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { get; set; }
        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { get; set; }
        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { get; set; }
        // The attribute id is PostFixationMS, the property is PostFixationBlankMS and the context
        // key is "PostFixationBlankDuration". Only the id has to match the class attribute.
        [DisplayInputField("PostFixationMS")]
        public int PostFixationBlankMS { get; set; }
        // Unlike the other durations this name has no MS suffix, though its attribute gives the
        // unit as ms with a default of 200.
        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDuration { get; set; }
        [DisplayInputField("UseCorrectIncorrect")]
        public bool UseCorrectIncorrect { get; set; }
        [DisplayInputField("UseScotoma")]
        public bool UseScotoma { get; set; }
        // Width and height are in degrees of visual angle, at least 0 and 0 by default; each
        // colour channel runs from 0 to 1 and also defaults to 0.
        [DisplayInputField("ScotomaWidth")]
        public double ScotomaWidth { get; set; }
        [DisplayInputField("ScotomaHeight")]
        public double ScotomaHeight { get; set; }
        [DisplayInputField("ScotomaRed")]
        public double ScotomaRed { get; set; }
        [DisplayInputField("ScotomaGreen")]
        public double ScotomaGreen { get; set; }
        [DisplayInputField("ScotomaBlue")]
        public double ScotomaBlue { get; set; }
        [DisplayInputField("ScotomaAlpha")]
        public double ScotomaAlpha { get; set; }

        // Only these nine types can be chosen. Each is a subclass whose attributes expose its base
        // algorithm's parameters for editing.
        [AppendSelection(new Type[]
        {
            typeof(AcuitySimpleStaircaseAlgorithm),
            typeof(AcuityStandardProgressionAlgorithm),
            typeof(AcuityStandardProgressionMaxErrorsAlgorithm),
            typeof(AcuityBlockAccuracyAlgorithm),
            typeof(AcuityLivesDifficultyAlgorithm),
            typeof(AcuityOnlineWeightedAccuracyAlgorithm),
            typeof(AcuityRecencyWeightedAccuracyAlgorithm),
            typeof(AcuityFixedTrialsAlgorithm),
            typeof(AcuityFixedDifficultyAlgorithm),
        })]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Both value sources are passed the chosen algorithm in CreateTaskConfig before they are
        // placed in the task config.
        [PropertyGroupTitle("Size", "")]
        [ValueSourceSelection]
        public IValueSource SizeValueSource { get; set; }

        [PropertyGroupTitle("Contrast", "")]
        [ValueSourceSelection]
        public IValueSource ContrastValueSource { get; set; }

    } 
    
    
    //ALGORITHM CLASS
    
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue, "")]
    public class AcuitySimpleStaircaseAlgorithm : SimpleStaircaseDifficultyAlgorithm
    {

    }

    /// <summary>
    /// Defaults start at difficulty 1, capped at 20, with two trials per level and one correct
    /// needed. AlwaysAdvancedToDifficulty is the only field here with a lower bound of 0 rather
    /// than 1, and ShortCircuiting is off by default.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting",false)]
    public class AcuityStandardProgressionAlgorithm :  StandardDifficultyProgressionAlgorithm{}

    /// <summary>
    /// Matches the standard progression, except that MaximumErrorsToAdvance, with a default and
    /// minimum of 0, replaces the minimum correct count.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting",false)]
    public class AcuityStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm{}

    /// <summary>
    /// Defaults to blocks of 5 trials with 3 correct needed. Unlike the staircase, it has no
    /// MinimumDifficulty field.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting",false)]
    public class AcuityBlockAccuracyAlgorithm : BlockAccuracyAlgorithm{}

    /// <summary>
    /// Has no StartingDifficulty field, unlike the others. Defaults are 2 lives, two consecutive
    /// incorrect answers per life and two correct at maximum difficulty, within a difficulty range
    /// of 1 to 20.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, int.MaxValue, "")]
    public class AcuityLivesDifficultyAlgorithm : LivesDifficultyAlgorithm{}

    /// <summary>
    /// The cutoff, ratio and Beta fields are doubles limited to 0 through 1; the defaults put the
    /// minimum cutoff of .6 below the maximum of .8.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", .6, 0f, 1f, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", .8, 0f, 1f, "")]
    [DoubleFieldDisplay("StartingRatio", "Starting Ratio", .75, 0f, 1f, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", .82, 0f, 1f, "")]
    [DoubleFieldDisplay("Beta", "Beta", .95, 0f, 1f, "")]
    public class AcuityOnlineWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm{}
    
    /// <summary>
    /// Has the same fields as the online weighted version plus ProgressionRatio, with StartingRatio
    /// named InitialRatio here; both ratios default to .75.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", .6, 0f, 1f, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", .8, 0f, 1f, "")]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", .75, 0f, 1f, "")]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", .75, 0f, 1f, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", .82, 0f, 1f, "")]
    [DoubleFieldDisplay("Beta", "Beta", .95, 0f, 1f, "")]
    public class AcuityRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm{}

    /// <summary>
    /// Trials is a single text field whose default lists the integers 1 to 7, separated by commas
    /// and spaces.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class AcuityFixedTrialsAlgorithm : FixedTrialsDifficultyAlgorithm{}

    /// <summary>
    /// Has a single setting, with a minimum and default of 1.
    /// </summary>
    [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, int.MaxValue, "")]
    public class AcuityFixedDifficultyAlgorithm : FixedDifficultyAlgorithm{}

    /// <summary>
    /// The per-batch counts are at least 0 and default to 5 each. The concrete options below add
    /// their own angle and frequency fields and build a behavior from them.
    /// </summary>
    [IntFieldDisplay("NumLefts", "Number of Lefts (per shuffled batch)", 5, 0, Int32.MaxValue, "")]
    [IntFieldDisplay("NumRights", "Number of Rights (per shuffled batch)", 5, 0, Int32.MaxValue, "")]
    public abstract class GaborModeOptionBase : CommonPropertyGroup, IGaborModeOption{
        [DisplayInputField("NumLefts")] public int NumLefts { get; set; }
        
        [DisplayInputField("NumRights")] public int NumRights { get; set; }
        /// <summary>
        /// Each call makes a new behavior object, so a behavior keeps the option's values as they
        /// were when it was built.
        /// </summary>
        public abstract IGaborModeBehavior BuildBehavior();
    }

    [PropertyChoiceTitle("Static", "", ChoiceRenderingModifier.None)]
    [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5, Double.MinValue, Double.MaxValue, "degrees")]
    public class StaticGaborModeOption : GaborModeOptionBase{
        [DisplayInputField("TiltDegrees")] public double TiltDegrees { get; set; }

        /// <summary>
        /// Only TiltDegrees goes into the behavior. Because the double is copied, later edits to
        /// this option do not reach a behavior already built.
        /// </summary>
        public override IGaborModeBehavior BuildBehavior() => new StaticGaborModeBehavior(){TiltDegrees = TiltDegrees};
    }
    
    /// <summary>
    /// Tilt accepts any double, including negatives. TemporalFrequency must be at least 0, defaults
    /// to 10 and has an empty unit string.
    /// </summary>
    [PropertyChoiceTitle("Flickering", "", ChoiceRenderingModifier.None)]
    [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5, Double.MinValue, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("TemporalFrequency", "Temporal Frequency", 10, 0, Double.MaxValue, "")]
    public class FlickeringGaborModeOption : GaborModeOptionBase {
        [DisplayInputField("TiltDegrees")] public double TiltDegrees { get; set; }
        [DisplayInputField("TemporalFrequency")] public double TemporalFrequency { get; set; }
        public override IGaborModeBehavior BuildBehavior() => new FlickeringGaborModeBehavior() {
            TiltDegrees = TiltDegrees,
            TemporalFrequency = TemporalFrequency
        };
    }
    
    /// <summary>
    /// Uses OrientationDegrees with a default of 0, where the static and flickering modes use
    /// TiltDegrees with a default of 5.
    /// </summary>
    [PropertyChoiceTitle("Drifting", "", ChoiceRenderingModifier.None)]
    [DoubleFieldDisplay("OrientationDegrees", "Orientation Degrees", 0, Double.MinValue, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("TemporalFrequency", "Temporal Frequency", 10, 0, Double.MaxValue, "")]
    public class DriftingGaborModeOption : GaborModeOptionBase {
        [DisplayInputField("OrientationDegrees")] public double OrientationDegrees { get; set; }
        [DisplayInputField("TemporalFrequency")] public double TemporalFrequency { get; set; }
        public override IGaborModeBehavior BuildBehavior() => new DriftingGaborModeBehavior() {
            OrientationDegrees = OrientationDegrees,
            TemporalFrequency = TemporalFrequency
        };
    }
    
    /// <summary>
    /// Every double here has bounds from Double.MinValue to Double.MaxValue, so the editor accepts
    /// negatives. Defaults are size 5, location (0, 1), background luminance 0.5, amplitude 1,
    /// envelope 4, spatial frequency 4, ramp 250 and pedestal 1.
    /// </summary>
    [PropertyChoiceTitle("Default", "", ChoiceRenderingModifier.None)]
    [DoubleFieldDisplay("StimulusSize", "Stimulus Size", 5, Double.MinValue, Double.MaxValue, "")]
    [IntFieldDisplay("StimLocationX", "StimLocation X", 0, Int32.MinValue, Int32.MaxValue, "")]
    [IntFieldDisplay("StimLocationY", "StimLocation Y", 1, Int32.MinValue, Int32.MaxValue, "")]
    [DoubleFieldDisplay("BackgroundLuminance", "Background Luminance", 0.5, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("PeakAmplitude", "Peak Amplitude (contrast x2)", 1, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("GaussianEnvelope", "Gaussian Envelope", 4, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("SpatialFrequency", "Spatial Frequency", 4, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("Ramp", "Ramp", 250, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("Pedestal", "Pedestal", 1, Double.MinValue, Double.MaxValue, "")]
    public class GaborPropertiesDefault: CommonPropertyGroup, IGaborPropertiesOption {
        [DisplayInputField("StimulusSize")] public double StimulusSize { get; set; }
        /// <summary>
        /// The location coordinates are ints, so only whole-number positions can be entered.
        /// </summary>
        [DisplayInputField("StimLocationX")] public int StimLocationX { get; set; }
        [DisplayInputField("StimLocationY")] public int StimLocationY { get; set; }
        [DisplayInputField("BackgroundLuminance")] public double BackgroundLuminance { get; set; }
        [DisplayInputField("PeakAmplitude")] public double PeakAmplitude { get; set; }
        [DisplayInputField("GaussianEnvelope")] public double GaussianEnvelope { get; set; }
        [DisplayInputField("SpatialFrequency")] public double SpatialFrequency { get; set; }
        [DisplayInputField("Ramp")] public double Ramp { get; set; }
        
        /// <summary>
        /// GaborMode has no DisplayInputField. Its value is one of these three option types, and
        /// each brings NumLefts and NumRights from GaborModeOptionBase.
        /// </summary>
        [AppendSelection(new Type[]
        {
            typeof(StaticGaborModeOption),
            typeof(FlickeringGaborModeOption),
            typeof(DriftingGaborModeOption),
        })]
        
        public IGaborModeOption GaborMode { get; set; }
        [DisplayInputField("Pedestal")] public double Pedestal { get; set; }
    }

    /// <summary>
    /// Location counts have a lower bound of 1 and separations a lower bound of 0 degrees; vertical
    /// and horizontal values are entered independently.
    /// </summary>
    [PropertyChoiceTitle("Default", "", ChoiceRenderingModifier.None)]
    [IntFieldDisplay("NumSpotsVertical", "Vertical Number of Locations", 1, 
        1, Int32.MaxValue, "")]
    [DoubleFieldDisplay("VerticalDegreeSeparation", "Vertical Location Separation (in Visual Angle)", 0, 
        0, Double.MaxValue, "degrees")]
    [IntFieldDisplay("NumSpotsHorizontal", "Horizontal Number of Locations", 1,
        1, Int32.MaxValue, "")]
    [DoubleFieldDisplay("HorizontalDegreeSeparation", "Horizontal Location Separation (in Visual Angle)", 0, 
        0, Double.MaxValue, "degrees")]
    public class GridPropertiesDefault : CommonPropertyGroup, IGridPropertiesOption {
        /// <summary>
        /// NumSpotsVertical pairs with VerticalDegreeSeparation and NumSpotsHorizontal with
        /// HorizontalDegreeSeparation; nothing in this class ties the two axes together.
        /// </summary>
        [DisplayInputField("NumSpotsVertical")] public int NumSpotsVertical { get; set; }
        [DisplayInputField("VerticalDegreeSeparation")]
        public double VerticalDegreeSeparation { get; set; }
        [DisplayInputField("NumSpotsHorizontal")] public int NumSpotsHorizontal { get; set; }
        [DisplayInputField("HorizontalDegreeSeparation")]
        public double HorizontalDegreeSeparation { get; set; }
        
    }

}
