/*
 * Holds every setting for one GoNoGo stage as properties that an attribute-driven parameter editor
 * fills in. Display attributes on the class declare each field's key, label, default and any range
 * or unit, and each property links to its field through a matching key in DisplayInputField. Each
 * algorithm property offers the same five GoNoGo algorithm types, or a single type for the
 * response window. Difficulty mappings and state keys are kept as plain strings, and static choice
 * methods supply the enum dropdown entries.
 */
using BGC.Parameters;
using BGC.Utility;
using Downloadable;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AdaptiveDifficultyAlgorithm;
using System.Collections.Generic;
using System.Linq;
using NewMuri;
using CoreSessionTimer;
using System;

namespace Stimuli
{
    // For number fields the arguments after the key and label are the default, the minimum, the
    // maximum and an optional unit, so NumTrials defaults to 20 and accepts anything from 1 up.
    [PropertyChoiceTitle("GoNoGo Task", "GoNoGoTask")]
    [PropertyChoiceInfo("GoNoGo Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "GoNoGo Task")]  
    [StringFieldDisplay("DatasetId", "Dataset ID", "default")]

    [IntFieldDisplay("NumTrials", "Number of Collectible Trials", 20, 1, int.MaxValue)]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]

    // NumLanes and NumDirections Difficulty Mappings
    [StringFieldDisplay("NumLanesDifficulties", "Num Lanes by Difficulty", "1, 2, 2, 3, 3, 4, 4, 5")]
    [StringFieldDisplay("NumDirsDifficulties", "Num Moves by Difficulty", "0, 1, 1, 2, 2, 3")]
    [BoolDisplay("RandomizeNumDirs", "Randomize Num Moves", false)]
    [StringFieldDisplay("NumDirsDifficultiesMin", "Min Num Moves by Difficulty (if randomizing)", "")]

    // Response Duration and Intertrial Interval Difficulty Mappings
    [DoubleFieldDisplay("MinNavResponseDuration", "Nav Trial Response Duration at Difficulty 1", 9.0, 0.01, double.MaxValue, "s")]
    [DoubleFieldDisplay("MaxNavResponseDuration", "Nav Trial Response Duration at Max Difficulty", 4.0, 0.01, double.MaxValue, "s")]
    [DoubleFieldDisplay("MinNavInterval", "Interval Between Nav Trials at Difficulty 1", 7.0, 0.01, double.MaxValue, "s")]
    [DoubleFieldDisplay("MaxNavInterval", "Interval Between Nav Trials at Max Difficulty", 3.0, 0.01, double.MaxValue, "s")]
    [DoubleFieldDisplay("FirstNavTimeOffset", "First Nav Trial Time", 0.0, double.MinValue, double.MaxValue, "s")]
    
    // Input Settings
    [EnumDropdownDisplay("GoNoGoButtonLayout", "GoNoGo Button Layout", 0, "GoNoGoButtonLayoutChoices")]
    [BoolDisplay("HideNavButtons", "Hide Navigation Buttons", false)]
    [EnumDropdownDisplay("NavButtonLayout", "Navigation Button Layout", 0, "NavButtonLayoutChoices")]
    [EnumDropdownDisplay("NavInputMethod", "Navigation Input Method", 0, "NavInputMethodChoices")]
    
    // Response Display Options
    [BoolDisplay("AllowOppositeNavDirections", "Allow Opposing Directions Within Navigation Stimuli Wave", false)]
    [BoolDisplay("AllowMultipleUpDown", "Allow Multiples Up/Down Directions Per Navigation Stimuli Wave", false)]
    [BoolDisplay("ShowPerStimuliTimerBar", "Show Per Stimuli Timer Bar", false)]
    [DoubleFieldDisplay("CollectibleStimulusOffset", "Collectible Stimulus Position Offset", 0.05, -0.5, 0.5)]
    [DoubleFieldDisplay("CollectibleStimulusPadding", "Collectible Stimulus Position Padding", 0.04, 0, 0.5)]

    // Discriminability Difficulty Options
    [EnumDropdownDisplay("DifficultyClass", "Difficulty (for scoring)", 0, "DifficultyChoices")]

    // Algorithm State Settings
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm States", false)]
    [StringFieldDisplay("NumLanesAlgorithmStateKey", "Num Lanes Algorithm Save State Key", "")]
    [StringFieldDisplay("NumDirsAlgorithmStateKey", "Num Moves Algorithm Save State Key", "")]
    [StringFieldDisplay("NavResponseDurationAlgorithmStateKey", "Nav Response Duration Algorithm Save State Key", "")]
    [StringFieldDisplay("NavIntervalAlgorithmStateKey", "Nav Interval Algorithm Save State Key", "")]
    [StringFieldDisplay("DiscriminabilityDifficultyAlgorithmStateKey", "Discriminability Difficulty Algorithm Save State Key", "")]
    [StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
    [StringFieldDisplay("ResponseWindowAlgorithmStateKey", "Response Window Algorithm State Key", "")]
    [BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm States", false)]

    [StringFieldDisplay("PracticeMedianResponseTimeOutput", "Practice Median Response Time Output", "")]

    // Extra debug settings
    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]

    // Feedback Credit
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.5, 0.0, double.MaxValue, "s")]
    
    // Practice / Remedial
    [BoolDisplay("EnablePractice", "Enable Practice", false)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", false)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1)]

    // Styling & Theme
	[EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]

    public class GoNoGoTaskStageInfo : GeneralBatteryStageInfo
    {
		/// <summary>
		/// The stage type text is fixed, while both the display text and the display name follow
		/// StageLabel, whose default is "GoNoGo Task".
		/// </summary>
		public override string DisplayStageTypeText => "GoNoGo Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;
        /// <summary>
        /// The override JSON is shown as an inline group under the key TrialDataUrl.
        /// </summary>
        [DisplayPropertyGroupInline("TrialDataUrl", "Trial Data JSON (for testing only)")]
        public DownloadableJsonFile TrialDataOverride { get; set; }
        [DisplayInputField("DatasetId")]
        public string DatasetId { get; set; }
        /// <summary>
        /// AppendSelection lists the concrete types the editor may create for this slot, here
        /// standard GoNoGo parameters or simple reaction-time parameters.
        /// </summary>
        [PropertyGroupTitle("Task Parameters", "")]
        [AppendSelection(typeof(GoNoGo.GoNoGoTaskParameters), typeof(GoNoGo.SimpleRTTaskParameters))]
        public GoNoGo.ITaskParameters TaskParameters { get; set; }
        /// <summary>
        /// The five selectors decide the order in which trial data items are drawn.
        /// </summary>
        [PropertyGroupTitle("Trial Data Selection", "")]
        [AppendSelection(typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector), typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector))]
        public IItemSelector ItemSelector { get; set; }
        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }
        /// <summary>
        /// All five offered types implement the max-difficulty interface, so the same list also
        /// fits the two properties below that require it.
        /// </summary>
        [PropertyGroupTitle("Num Lanes Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm NumLanesAlgorithm { get; set; }
        [DisplayInputField("NumLanesDifficulties")]
        public string NumLanesDifficulties { get; set; }
        [PropertyGroupTitle("Num Moves Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm NumDirsAlgorithm { get; set; }
        [DisplayInputField("NumDirsDifficulties")]
        public string NumDirsDifficulties { get; set; }
        [DisplayInputField("RandomizeNumDirs")]
        public bool RandomizeNumDirs { get; set; }
        [DisplayInputField("NumDirsDifficultiesMin")]
        public string NumDirsDifficultiesMin { get; set; }
        /// <summary>
        /// This property is typed to require a maximum difficulty, unlike the lanes and moves
        /// algorithms, so any type added to its list must implement
        /// IAdaptiveDifficultyAlgorithmWithMaxDifficulty.
        /// </summary>
        [PropertyGroupTitle("Nav Response Duration Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavResponseDurationAlgorithm { get; set; }
        /// <summary>
        /// These two durations are the end points that pair with the response duration algorithm's
        /// difficulty range.
        /// </summary>
        [DisplayInputField("MinNavResponseDuration")]
        public double MinNavResponseDuration { get; set; }
        [DisplayInputField("MaxNavResponseDuration")]
        public double MaxNavResponseDuration { get; set; }
        /// <summary>
        /// Like the response duration, the interval algorithm must report a maximum difficulty, and
        /// its end points are the two intervals below.
        /// </summary>
        [PropertyGroupTitle("Nav Trial Interval Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavIntervalAlgorithm { get; set; }
        [DisplayInputField("MinNavInterval")]
        public double MinNavInterval { get; set; }
        [DisplayInputField("MaxNavInterval")]
        public double MaxNavInterval { get; set; }
        [PropertyGroupTitle("Discriminability Difficulty Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm DiscriminabilityDifficultyAlgorithm { get; set; }
        /// <summary>
        /// Only one config type is offered, so the editor holds at most one instance in this slot.
        /// </summary>
        [PropertyGroupTitle("Discriminability Difficulties", "")]
        [AppendSelection(typeof(GoNoGo.DiscriminabilityDifficultyConfig))]
        public GoNoGo.DiscriminabilityDifficultyConfig DiscriminabilityDifficultyConfig { get; set; }
        /// <summary>
        /// Only the response window staircase is offered here, yet the property keeps the base
        /// interface type, so code reading the window and step fields must cast to that type.
        /// </summary>
        [PropertyGroupTitle("ResponseWindowAlgorithm", "")]
        [AppendSelection(typeof(GoNoGoResponseWindowSimpleStaircaseDifficultyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm ResponseWindowAlgorithm { get; set; }
        [DisplayInputField("FirstNavTimeOffset")]
        public double FirstNavTimeOffset { get; set; }
        [DisplayInputField("GoNoGoButtonLayout")]
        public GoNoGo.GoNoGoButtonLayout GoNoGoButtonLayout { get; set; }
        [DisplayInputField("HideNavButtons")]
        public bool HideNavButtons { get; set; }
        [DisplayInputField("NavButtonLayout")]
        public GoNoGo.NavButtonLayout NavButtonLayout { get; set; }
        [DisplayInputField("NavInputMethod")]
        public GoNoGo.NavInputMethod NavInputMethod { get; set; }
        [DisplayInputField("AllowOppositeNavDirections")]
        public bool AllowOppositeNavDirections { get; set; }
        [DisplayInputField("AllowMultipleUpDown")]
        public bool AllowMultipleUpDown { get; set; }
        [DisplayInputField("ShowPerStimuliTimerBar")]
        public bool ShowPerStimuliTimerBar { get; set; }
        [DisplayInputField("CollectibleStimulusOffset")]
        public double CollectibleStimulusOffset { get; set; }
        [DisplayInputField("CollectibleStimulusPadding")]
        public double CollectibleStimulusPadding { get; set; }
        [DisplayInputField("DifficultyClass")]
        public GoNoGo.GoNoGoDifficultyClass DifficultyClass { get; set; }
        /// <summary>
        /// The general rules have their own type, while the collectibles and navigation rules share
        /// one performance type but are held as separate instances.
        /// </summary>
        [AppendSelection(typeof(GoNoGo.GoNoGoGeneralTerminationRules))]
        [PropertyGroupTitle("Termination Rules (General)", "")]
        public GoNoGo.GoNoGoGeneralTerminationRules TerminationRulesGeneral { get; set; }
        [AppendSelection(typeof(GoNoGo.GoNoGoPerformanceTerminationRules))]
        [PropertyGroupTitle("Termination Rules (Collectibles)", "")]
        public GoNoGo.GoNoGoPerformanceTerminationRules TerminationRulesCollectibles { get; set; }
        [AppendSelection(typeof(GoNoGo.GoNoGoPerformanceTerminationRules))]
        [PropertyGroupTitle("Termination Rules (Navigation)", "")]
        public GoNoGo.GoNoGoPerformanceTerminationRules TerminationRulesNav { get; set; }

        /// <summary>
        /// The per-algorithm keys below hold the names under which each algorithm's state is stored
        /// when saving is on.
        /// </summary>
        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }
        [DisplayInputField("NumLanesAlgorithmStateKey")]
        public string NumLanesAlgorithmStateKey { get; set; }
        [DisplayInputField("NumDirsAlgorithmStateKey")]
        public string NumDirsAlgorithmStateKey { get; set; }
        [DisplayInputField("NavResponseDurationAlgorithmStateKey")]
        public string NavResponseDurationAlgorithmStateKey { get; set; }
        [DisplayInputField("NavIntervalAlgorithmStateKey")]
        public string NavIntervalAlgorithmStateKey { get; set; }
        [DisplayInputField("DiscriminabilityDifficultyAlgorithmStateKey")]
        public string DiscriminabilityDifficultyAlgorithmStateKey { get; set; }
        [DisplayInputField("ResponseWindowAlgorithmStateKey")]
        public string ResponseWindowAlgorithmStateKey { get; set; }
        /// <summary>
        /// This switch is separate from saving, so both can be set at once.
        /// </summary>
        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }
        /// <summary>
        /// An output field carries a result out of the stage; the key property beside it holds the
        /// name under which it is published.
        /// </summary>
        [OutputField("PracticeMedianResponseTimeOutput")]
        public double PracticeMedianResponseTimeOutput { get; set; }
        [DisplayOutputFieldKey("PracticeMedianResponseTimeOutput")]
        public string PracticeMedianResponseTimeOutputKey { get; set; }
        /// <summary>
        /// The null properties type is offered next to the general one, so a stage can be set up
        /// with no real session timer behaviour.
        /// </summary>
        [AppendSelection(typeof(NullSessionTimedTaskProperties), typeof(GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle("Session Timer Properties", "")]
        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }
        [DisplayInputField("ShowSessionDebug")]
        public bool ShowSessionDebug { get; set; }
        [DisplayInputField("SkinType")]
        public SkinType SkinType { get; set; }
        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }
        [DisplayInputField("PracticeErrorsForRemedial")]
        public int PracticeErrorsForRemedial { get; set; }

        /// <summary>
        /// The dropdown attributes name these four methods as strings, so renaming one breaks the
        /// link unless its attribute changes to match.
        /// </summary>
        public static List<ValueNamePair> GoNoGoButtonLayoutChoices()
        {
            return GetEnumChoices<GoNoGo.GoNoGoButtonLayout>();
        }

        public static List<ValueNamePair> NavButtonLayoutChoices()
        {
            return GetEnumChoices<GoNoGo.NavButtonLayout>();
        }

        public static List<ValueNamePair> NavInputMethodChoices()
        {
            return GetEnumChoices<GoNoGo.NavInputMethod>();
        }

        public static List<ValueNamePair> DifficultyChoices()
        {
            return GetEnumChoices<GoNoGo.GoNoGoDifficultyClass>();
        }
        
		/// <summary>
		/// Enum.GetValues returns the members sorted by their underlying values, and each one
		/// becomes its int value paired with its name; for example, members A = 0 and B = 1 give
		/// (0, "A") and (1, "B"). Convert.ToInt32 throws OverflowException for an underlying value
		/// outside the int range.
		/// </summary>
		private static List<ValueNamePair> GetEnumChoices<T>() where T: Enum
        {
            return Enum.GetValues(typeof(T))
                .Cast<T>()
                .Select(x => new ValueNamePair(Convert.ToInt32(x), x.ToString()))
                .ToList();
        }
		
		/// <summary>
		/// These four entries are written out by hand in a fixed order, so a SkinType member added
		/// later will not appear in the dropdown until it is added here.
		/// </summary>
		public static List<ValueNamePair> GetSkinType()
        {
            return new List<ValueNamePair>() {
				new ValueNamePair((int)SkinType.Default, "Default"),
                new ValueNamePair((int)SkinType.GoNoGo, "GoNoGo"),
                new ValueNamePair((int)SkinType.ACE, "ACE"),
                new ValueNamePair((int)SkinType.ADHD, "ADHD"),  
            };
        }
		
        /// <summary>
        /// The feedback duration is in seconds, defaults to 1.5 and may be zero but not negative.
        /// </summary>
        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }
    }
}
