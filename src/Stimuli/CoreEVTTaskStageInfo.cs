/*
 * Configures the Core EVT task stage and the difficulty algorithms it can use. Class attributes
 * declare each editable field with its key, label, default and bounds, and DisplayInputField
 * attributes bind properties to those keys by string. AppendSelection lists the concrete types an
 * editor may pick for an interface-typed property. The algorithm subclasses below add no code,
 * only field declarations for properties of their base classes. GetDatasetList supplies the
 * options of the Datasets dropdown, and PopulateModuleTypes adds the stage's module type to a
 * caller's collection.
 */
using BGC.Parameters;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using NewMuri;
using BGC.Parameters.ClassInfo;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Framework.Modules;
using Framework.Modules.Runtime;
using Algorithm;
using Algorithm.ItemSelector;
using CoreEVT;

namespace Stimuli
{
    // The Datasets dropdown refers to GetDatasetList by name as a plain string, so renaming that
    // method also needs this string changed to match.
    [PropertyChoiceTitle("Core EVT Task", "CoreEVTTask")]
    [PropertyChoiceInfo("Core EVT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core EVT Task")]
    [StringFieldDisplay("DatasetId", "Dataset ID", "Set1")]
    [StringDropdownDisplay("Datasets", "Datasets", null, false, "GetDatasetList")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableAssessment", "EnableAssessment", true)]
    [BoolDisplay("EnablePractice", "EnablePractice", true)]
    [BoolDisplay("EnableRemedial", "EnableRemedial", true)]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.0f, suffix: "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2f, suffix: "s")]
    [DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8f, suffix: "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", 0.5f, suffix: "s")]
    [DoubleFieldDisplay("ResponseDelayDuration", "Response Delay Duration", 0.5f, suffix: "s")]
    [BoolDisplay("UseFeedbackContinueButton", "Enable Press To Continue at End of Trial", false)]
    [BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
    [BoolDisplay("DisableResponseDuringStim", "Disable Response Buttons While Stim Plays", true)]
    [BoolDisplay("UnlimitedResponseTime", "Unlimited Response Time", true)]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    //for adaptive diff
    [BoolDisplay("UseAdaptiveDifficultyAlgorithm", "Use Adaptive Difficulty Algorithm", true)]


    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    [BoolDisplay("UseSubmitButton", "Use Submit Button", false)]
    [StringFieldDisplay("SubmitButtonText", "Submit Button Text", "SUBMIT")]
    [BoolDisplay("EnableSkip", "Enable Skip", true)]
    [StringFieldDisplay("SkipButtonKey", "Skip Button Key", "Q")]
    [BoolDisplay("EnableReplay", "Enable Replay", false)]
    public class CoreEVTTaskStageInfo : GeneralBatteryStageInfo
    {
        // StageLabel is declared as a field above with default "Core EVT Task"; DisplayText and
        // DisplayName both return it, while the type text stays fixed.
        public override string DisplayStageTypeText => "Core EVT Task";

        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")]
        public string DatasetId { get; set; }

        // Holds the key chosen in the dropdown built by GetDatasetList; it is separate from the
        // free-text DatasetId above.
        [DisplayInputField("Datasets")]
        public string Datasets { get; set; }

        [DisplayInputField("TaskOnly")]
        public bool TaskOnly { get; set; }

        [DisplayInputField("EnableAssessment")]
        public bool EnableAssessment { get; set; }

        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }

        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }

        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        // The property name differs from its key: binding uses the string
        // "UseAdaptiveDifficultyAlgorithm", which must match the BoolDisplay on the class, default
        // true.
        [DisplayInputField("UseAdaptiveDifficultyAlgorithm")]
        public bool UseDifficultyAlgorithm { get; set; }
        // An editor picks one of the seven listed algorithm types for this property; each is a
        // subclass below that only sets field defaults and bounds.
        [PropertyGroupTitle("Adaptive Difficulty Algorithm", "")]

        [AppendSelection(
            typeof(CoreEVTBlockAccuracyAlgorithm),
            typeof(CoreEVTStandardAlgorithm),
            typeof(CoreEVTLivesDifficultyAlgorithm),
            typeof(CoreEVTSimpleStaircaseAlgorithmClass),
            typeof(CoreEVTFixedAlgorithm),
            typeof(CoreEVTOnlineWeightedAlgorithm),
            typeof(CoreEVTRecencyWeightedAlgorithm)
            )]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Five item-selector types are offered; the group title marks this choice as the one meant
        // for when the difficulty algorithm is off.
        [AppendSelection(
        typeof(InOrderItemSelector),
        typeof(ReverseOrderItemSelector),
        typeof(PingPongItemSelector),
        typeof(RandomWithReplacementItemSelector),
        typeof(RandomWithoutReplacementItemSelector)
        )]

        [PropertyGroupTitle("Trial Data Selection (if not using Difficulty Algorithm)", "")]

        public IItemSelector ItemSelector { get; set; }

        // Offers the four popup classes, including the no-op PopupScreenDefault, which implements
        // PopupScreen.IPopupScreen directly.
        [AppendSelection(
            typeof(PopupScreenDefault), typeof(PopupScreenTrialNumber), typeof(PopupScreenTrialCount), typeof(PopupScreenTime)
            )]
        [PropertyGroupTitle("Popup Screen", "")]
        public PopupScreen.IPopupScreen PopupScreen { get; set; }

        // Timing values are doubles in seconds per their "s" suffix; the float literals in the
        // attributes (1.0f, 2f, 8f, 0.5f) convert to the same double values.
        [DisplayInputField("ITIDuration")]
        public double ITIDuration { get; set; }

        [DisplayInputField("StimulusDisplayTime")]
        public double StimulusDisplayTime { get; set; }

        [DisplayInputField("ResponseTimeOutTime")]
        public double ResponseTimeOutTime { get; set; }

        [DisplayInputField("ResponseDelayDuration")]
        public double ResponseDelayDuration { get; set; }


        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }

        [DisplayInputField("UseFeedbackContinueButton")]
        public bool UseFeedbackContinueButton { get; set; }

        [DisplayInputField("FixedStimDuration")]
        public bool FixedStimDuration { get; set; }

        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }

        // Both opacities are bounded to 0 through 1; defaults are 1.0 when enabled and 0.25 when
        // disabled.
        [DisplayInputField("EnabledResponseButtonOpacity")]
        public double EnabledResponseButtonOpacity { get; set; }

        [DisplayInputField("DisabledResponseButtonOpacity")]
        public double DisabledResponseButtonOpacity { get; set; }

        [DisplayInputField("DisableResponseDuringStim")]
        public bool DisableResponseDuringStim { get; set; }

        [DisplayInputField("UnlimitedResponseTime")]
        public bool UnlimitedResponseTime { get; set; }

        [DisplayInputField("UsingKeyboardInputs")]
        public bool UsingKeyboardInputs { get; set; }

        [DisplayInputField("UsingKeyboardTextLabels")]
        public bool UsingKeyboardTextLabels { get; set; }

        [DisplayInputField("UseSubmitButton")]
        public bool UseSubmitButton { get; set; }

        [DisplayInputField("SubmitButtonText")]
        public string SubmitButtonText { get; set; }

        [DisplayInputField("EnableSkip")]
        public bool EnableSkip { get; set; }

        [DisplayInputField("SkipButtonKey")]
        public string SkipButtonKey { get; set; }

        [DisplayInputField("EnableReplay")]
        public bool EnableReplay { get; set; }

        // The response and stimulus options each offer a default SimpleStimulusResponse type and a
        // Core EVT custom type.
        [PropertyGroupTitle("Response Options", "")]
        [AppendSelection(typeof(SimpleStimulusResponseDefaultResponseOptions), typeof(CoreEVTCustomResponseOptions))]
        public ISimpleStimulusResponseResponseOptions ResponseOption { get; set; }

        [PropertyGroupTitle("Stimulus Options", "")]
        [AppendSelection(typeof(SimpleStimulusResponseDefaultStimOptions), typeof(CoreEVT.CoreEVTCustomStimOptions))]
        public ISimpleStimulusResponseStimulusOptions StimulusOption { get; set; }

        // Builds the Datasets dropdown options: an empty entry first, then each key of
        // datasetSourceAssets in enumeration order. For keys "A" and "B" the result is ["", "A",
        // "B"], so real keys start at index 1.
        public static List<string> GetDatasetList()
        {
            // Resources.Load finds the asset by this exact name inside a Resources folder and
            // returns null if none matches; the loop below reads datasetSourceAssets from this
            // result.
            var Collection = Resources.Load<CoreEVTDatasetSourceCollectionAsset>("EVTDatasetSourceCollectionAsset");

            List<string> list = new List<string>();
            list.Add("");
            foreach (var item in Collection.datasetSourceAssets)
            {
                list.Add(item.Key);
            }

            return list;
        }

        // Adds to the caller's collection rather than replacing it, so entries already present
        // stay, and only CoreEVT is added here.
        public override void PopulateModuleTypes(ICollection<ModuleType> moduleTypes)
        {
            moduleTypes.Add(ModuleType.CoreEVT);
        }
    }

    /// <summary>
    /// Defaults are 5 trials per block, at least 3 correct to advance, and levels starting at 1 and
    /// capped at 10; every int has a lower bound of 1 and no upper bound.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Level", defaultVal: 1, lower: 1)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Level", defaultVal: 10, lower: 1)]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", defaultVal: 5, lower: 1)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", defaultVal: 3, lower: 1)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", defaultVal: false)]
    public class CoreEVTBlockAccuracyAlgorithm : BlockAccuracyAlgorithm { }


    /// <summary>
    /// Counts per level instead of per block; levels are bounded to 1 through 15 with a default
    /// maximum of 15, and AlwaysAdvancedToDifficulty defaults to 4 with a lower bound of 2.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Level", defaultVal: 1, lower: 1, upper: 15)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Level", defaultVal: 15, lower: 1, upper: 15)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", defaultVal: 2, lower: 1)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct to Advance", defaultVal: 1, lower: 1)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", defaultVal: 4, lower: 2)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", defaultVal: false)]
    public class CoreEVTStandardAlgorithm : StandardDifficultyProgressionAlgorithm { }

    /// <summary>
    /// The key NumConsecutiveIncorrectToLoseLife is labelled "Consecutive Incorrect To Step Down";
    /// defaults are 2 lives, levels 1 to 10, 2 consecutive misses and 2 correct at the maximum
    /// level.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", defaultVal: 2, lower: 1)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Level", defaultVal: 1, lower: 1, upper: 15)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Level", defaultVal: 10, lower: 1, upper: 15)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", defaultVal: 1, lower: 1)]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Step Down", defaultVal: 2, lower: 1)]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Level", defaultVal: 2, lower: 1)]
    public class CoreEVTLivesDifficultyAlgorithm : LivesDifficultyAlgorithm { }


    /// <summary>
    /// Positional arguments read as key, label, default, lower, upper, the same order as the named
    /// ones above; so StartingDifficulty defaults to 1 within 1..10, and the hit and error counts
    /// default to 2, their lower bound.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, 10)]
    [IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, 10)]
    [IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, 2, 15)]
    [IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress", 2, 2, 10)]
    [IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress", 2, 2, 10)]
    [IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
    [IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
    public class CoreEVTSimpleStaircaseAlgorithmClass : SimpleStaircaseDifficultyAlgorithm { }

    /// <summary>
    /// The trial list is one comma-separated string, defaulting to the values 2 through 10 in
    /// order.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
    public class CoreEVTFixedAlgorithm : FixedTrialsDifficultyAlgorithm { }

    /// <summary>
    /// Cutoffs and ratios are fractions in 0..1, with defaults of 0.6 and 0.8 for the cutoffs, 0.75
    /// starting ratio, 0.82 fallback and 0.95 Beta; all three difficulty ints default to 1 within
    /// 1..15.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, 15)]
    [IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, 15)]
    [IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 1, 1, 15)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75f, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CoreEVTOnlineWeightedAlgorithm : OnlineWeightedAccuracyAlgorithm { }

    /// <summary>
    /// Same fields as the online-weighted version, except that StartingRatio gives way to
    /// InitialRatio and an added ProgressionRatio, both defaulting to 0.75.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, 15)]
    [IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, 15)]
    [IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 1, 1, 15)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("InitialRatio", "InitialRatio", 0.75f, 0, 1)]
    [DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", 0.75f, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CoreEVTRecencyWeightedAlgorithm : RecencyWeightedAccuracyAlgorithm { }
}
