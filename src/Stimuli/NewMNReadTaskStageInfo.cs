/*
 * Defines the configurable reading stage that the bootstrapper turns into a task config. It holds
 * timing, tutorial, screen size and viewing distance, display mode, quit and button-layout
 * choices, trial order, a size value source and an adaptive difficulty algorithm. The editor fills
 * the interface-typed properties from fixed lists of concrete classes. The nested algorithm
 * classes add only attribute defaults and ranges on top of shared base algorithms, so each appears
 * in the editor with its own preset values. ButtonLayoutChoices supplies the layout dropdown
 * entries through a generic enum helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using Conditions;
using Downloadable;
using NewMNRead;
using TaskCore;
using UnityEngine;
using UnityEngine.UI;

namespace Stimuli
{
    [PropertyChoiceTitle("NewMNRead Task", "NewMNReadTask", Descriptor = "NewMNRead Task")]
    [PropertyChoiceInfo("NewMNRead Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", DefaultValue = "NewMNRead Task")]
    [BoolDisplay("UseTutorial", "Use Tutorial", DefaultValue = false)]
    [StringFieldDisplay("TaskURL", "Task Data URL", "http://beauty.rchland.ibm.com:8090/express/#/task/tasks/587d3f39-49f4-4f9c-b9c6-94817bd23420/detail")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Time to Respond", DefaultValue = 600.0, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 0, Units = "s")]
    [DoubleFieldDisplay("DeviceHeight", "Device Height", DefaultValue = 5.6338028169, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 2, Units = "in")]
    [DoubleFieldDisplay("DeviceWidth", "Device Width", DefaultValue = 9.3896713615, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 2, Units = "in")]
    [DoubleFieldDisplay("ViewingDistance", "Viewing Distance", DefaultValue = 50, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 1, Units = "cm")]
    [BoolDisplay("AllowQuitButton", "Allow Quit Button", DefaultValue = false)]
    [EnumDropdownDisplay("ButtonLayout", "Button Layout", DefaultValue = ButtonLayout.Default, NamingFunction = "ButtonLayoutChoices")]
    public class NewMNReadTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// DisplayStageTypeText is fixed, while the list text follows StageLabel, which defaults to
        /// "NewMNRead Task".
        /// </summary>
        public override string DisplayStageTypeText
        {
            get { return "NewMNRead Task"; }
        }

        public override string DisplayText
        {
            get { return StageLabel; }
        }

        /// <summary>
        /// A fixed identifier shared by every instance of this stage and its subclass. The
        /// bootstrapper registers it as the "taskId" context resource.
        /// </summary>
        public override Guid TaskId => new Guid("4991fed1-b2db-4346-a849-cf5de38454d3");

        public override string DisplayName => StageLabel;

        /// <summary>
        /// Defaults to 600 s; the bootstrapper narrows it to float and passes it as
        /// trialTimeoutTime.
        /// </summary>
        [DisplayInputField("ResponseTimeoutTime")]
        public double ResponseTimeoutTime { get; set; }

        [DisplayPropertyGroupInline(DisplayName = "Task Data URL", TargetField = "TaskData")]
        public DownloadableFileRaw TaskData { get; set; }

        [DisplayInputField("UseTutorial")]
        public bool UseTutorial { get; set; }

        [DisplayInputField("DeviceHeight")]
        public double DeviceHeight { get; set; }
        [DisplayInputField("DeviceWidth")]
        public double DeviceWidth { get; set; }
        [DisplayInputField("ViewingDistance")]
        public double ViewingDistance { get; set; }

        /// <summary>
        /// Two display modes are offered, a visual-angle bounding box and a logMAR option. The
        /// chosen object goes into the task config unchanged.
        /// </summary>
        [PropertyGroupTitle(Title = "Stimulus Display Options")]
        [AppendSelection(Options = new object[] {
            typeof(NewMNReadVisualAngleBoundingBoxDisplayOptions),
            typeof(NewMNReadLogMARDisplayOption) })]
        public INewMNReadStimulusDisplayOptions StimulusDisplayOptions { get; set; }

        /// <summary>
        /// Read in BeforeCreateController, so the mode panel's quit setting is applied before the
        /// controller is built.
        /// </summary>
        [DisplayInputField("AllowQuitButton")]
        public bool AllowQuitButton { get; set; }

        /// <summary>
        /// The property name differs from its field key, so the key string here must keep matching
        /// the class's "ButtonLayout" dropdown attribute, which takes its entries from
        /// ButtonLayoutChoices.
        /// </summary>
        [DisplayInputField("ButtonLayout")]
        public ButtonLayout TaskButtonLayout { get; set; }

        /// <summary>
        /// Member order fixes the integers the dropdown reports: Default is 0, TopRight is 1 and
        /// WideTop is 2. Reordering the members changes which value each integer means.
        /// </summary>
        public enum ButtonLayout
        {
            Default, TopRight, WideTop
        }

        /// <summary>
        /// Five trial selectors are offered (in order, reverse, ping-pong, random with replacement,
        /// random without replacement). The chosen one is passed to the task config as
        /// ItemSelector.
        /// </summary>
        [AppendSelection(Options = new Type[] {typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector),
            typeof(PingPongItemSelector), typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector)})]
        [PropertyGroupTitle(Title = "Trial Data Selection")]
        public IItemSelector ItemSelector { get; set; }

        /// <summary>
        /// Nine preset algorithms are offered. The bootstrapper calls Initialize on the chosen one
        /// and links the value sources to it before it builds the task config.
        /// </summary>
        [AppendSelection(Options = new Type[] {typeof(MNReadSimpleStaircaseAlgorithm), typeof(MNReadStandardProgressionAlgorithm),
            typeof(MNReadStandardProgressionMaxErrorsAlgorithm), typeof(MNReadBlockAccuracyAlgorithm),
            typeof(MNReadLivesDifficultyAlgorithm), typeof(MNReadOnlineWeightedAccuracyAlgorithm),
            typeof(MNReadRecencyWeightedAccuracyAlgorithm), typeof(MNReadFixedTrialsAlgorithm), typeof(MNReadFixedDifficultyAlgorithm) })]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        /// <summary>
        /// Passed as-is to the task config as SizeValueSource.
        /// </summary>
        [PropertyGroupTitle(Title = "Size")]
        [ValueSourceSelection]
        public IValueSource SizeValueSource { get; set; }

        /// <summary>
        /// Referenced by name from the class's ButtonLayout dropdown attribute through
        /// NamingFunction, so renaming this method breaks that link.
        /// </summary>
        public static List<ValueNamePair> ButtonLayoutChoices()
        {
            return GetEnumChoices<ButtonLayout>();
        }

        /// <summary>
        /// Pairs each enum value's integer with its name, in the ascending value order that
        /// Enum.GetValues returns. For ButtonLayout this gives (0, "Default"), (1, "TopRight"), (2,
        /// "WideTop"). Convert.ToInt32 throws OverflowException for an enum value outside the int
        /// range.
        /// </summary>
        private static List<ValueNamePair> GetEnumChoices<T>() where T : System.Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(x => new ValueNamePair(Convert.ToInt32(x), x.ToString())).ToList();
        }

        /// <summary>
        /// Staircase preset with defaults: start 10 within bounds 1 to 20, 2 hits to progress, 1
        /// error to regress, and both step sizes 1. Every field has a floor of 1, so a zero
        /// threshold or step cannot be entered. The empty constructor leaves all behaviour to
        /// SimpleStaircaseDifficultyAlgorithm.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 10,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("RegressionStepSize", "Regression Step Size", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        public class MNReadSimpleStaircaseAlgorithm : SimpleStaircaseDifficultyAlgorithm
        {
            public MNReadSimpleStaircaseAlgorithm()
            {
            }
        }

        /// <summary>
        /// Standard progression preset: start 1, maximum 20, 2 trials per level and 1 correct to
        /// advance, with ShortCircuiting off. AlwaysAdvancedToDifficulty defaults to 2 and is the
        /// only integer here that may be 0.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", DefaultValue = 2,
            MinValue = 0, MaxValue = int.MaxValue)]
        [BoolDisplay("ShortCircuiting", "Short Circuiting", DefaultValue = false)]
        public class MNReadStandardProgressionAlgorithm : StandardDifficultyProgressionAlgorithm
        {
            public MNReadStandardProgressionAlgorithm()
            {
            }
        }

        /// <summary>
        /// Same fields as the standard preset, but MinimumCorrectToAdvance is replaced by
        /// MaximumErrorsToAdvance. That field defaults to 0 and, like AlwaysAdvancedToDifficulty,
        /// may be set to 0.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", DefaultValue = 0,
            MinValue = 0, MaxValue = int.MaxValue)]
        [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", DefaultValue = 2,
            MinValue = 0, MaxValue = int.MaxValue)]
        [BoolDisplay("ShortCircuiting", "Short Circuiting", DefaultValue = false)]
        public class MNReadStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm
        {
            public MNReadStandardProgressionMaxErrorsAlgorithm()
            {
            }
        }

        /// <summary>
        /// Block preset: TrialsPerBlock defaults to 5 and MinimumCorrectToAdvance to 3, which is
        /// 3/5 = 0.6 of a block. It has no minimum difficulty or always-advance field.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", DefaultValue = 5,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", DefaultValue = 3,
            MinValue = 1, MaxValue = int.MaxValue)]
        [BoolDisplay("ShortCircuiting", "Short Circuiting", DefaultValue = false)]
        public class MNReadBlockAccuracyAlgorithm : BlockAccuracyAlgorithm
        {
            public MNReadBlockAccuracyAlgorithm()
            {
            }
        }

        /// <summary>
        /// Lives preset exposes no starting difficulty, only bounds of 1 to 20. The other defaults
        /// are 2 lives, 1 correct to advance, 2 consecutive incorrect to lose a life, and 2 correct
        /// at maximum difficulty to stop.
        /// </summary>
        [IntFieldDisplay("NumLives", "Num Lives", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", DefaultValue = 2,
            MinValue = 1, MaxValue = int.MaxValue)]
        public class MNReadLivesDifficultyAlgorithm : LivesDifficultyAlgorithm
        {
            public MNReadLivesDifficultyAlgorithm()
            {
            }
        }

        /// <summary>
        /// Accuracy preset whose double fields are limited to 0 to 1. Defaults: cutoffs 0.60 and
        /// 0.80, starting ratio 0.75, fallback 0.82 and Beta 0.95, with difficulty starting at 1
        /// within bounds 1 to 20.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", DefaultValue = 0.60,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", DefaultValue = 0.80,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("StartingRatio", "Starting Ratio", DefaultValue = 0.75,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", DefaultValue = 0.82,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("Beta", "Beta", DefaultValue = 0.95,
            MinValue = 0, MaxValue = 1.0)]
        public class MNReadOnlineWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm
        {
            public MNReadOnlineWeightedAccuracyAlgorithm()
            {
            }
        }

        /// <summary>
        /// Differs from the online preset only in splitting the starting ratio into InitialRatio
        /// and ProgressionRatio, both defaulting to 0.75. The other defaults and the 0 to 1 limits
        /// match.
        /// </summary>
        [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", DefaultValue = 20,
            MinValue = 1, MaxValue = int.MaxValue)]
        [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", DefaultValue = 0.60,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", DefaultValue = 0.80,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("InitialRatio", "Initial Ratio", DefaultValue = 0.75,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", DefaultValue = 0.75,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", DefaultValue = 0.82,
            MinValue = 0, MaxValue = 1.0)]
        [DoubleFieldDisplay("Beta", "Beta", DefaultValue = 0.95,
            MinValue = 0, MaxValue = 1.0)]
        public class MNReadRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm
        {
            public MNReadRecencyWeightedAccuracyAlgorithm()
            {
            }
        }

        /// <summary>
        /// The trial list is entered as one comma-separated string, defaulting to "1, 2, 3, 4, 5,
        /// 6, 7". Parsing it is left to FixedTrialsDifficultyAlgorithm.
        /// </summary>
        [StringFieldDisplay("Trials", "Trials", DefaultValue = "1, 2, 3, 4, 5, 6, 7")]
        public class MNReadFixedTrialsAlgorithm : FixedTrialsDifficultyAlgorithm
        {
            public MNReadFixedTrialsAlgorithm()
            {
            }
        }

        /// <summary>
        /// Exposes a single FixedDifficulty field, which defaults to 1 and cannot go below 1.
        /// </summary>
        [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", DefaultValue = 1,
            MinValue = 1, MaxValue = int.MaxValue)]
        public class MNReadFixedDifficultyAlgorithm : FixedDifficultyAlgorithm
        {
            public MNReadFixedDifficultyAlgorithm()
            {
            }
        }
    }
}
