/*
 * Editor settings for a tutorial stage: which tutorial to run, which styled resource provider and
 * resource or image sets to use, where task resources come from, and splash, loading and
 * transition options. Tutorial choices come from a hand-written value and name list, and resource
 * providers come from a fixed list of three enum members; each feeds an enum dropdown. A global
 * tutorial configuration may be attached. ShouldApplyConfiguration is true for any value other
 * than the empty options type, including null, because a null reference never matches a type
 * pattern.
 */
using System.Collections.Generic;

using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Database stage info for tutorial task
    /// </summary>
    [PropertyChoiceTitle("Core Tutorial Task", "CoreTutorialTask")]
    [PropertyChoiceInfo("Core Tutorial Task")]
    [BoolDisplay("ShowIncorrectAnswers", "Show Incorrect Answers")]
    [EnumDropdownDisplay("ResourceProvider", "Resource Provider", 0, "GetResourceProviderType")]
    [EnumDropdownDisplay("TutorialId", "Tutorial List Selector", 0, "GetTutorialType")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Tutorial Task")]
    [StringFieldDisplay("TaskResourceId", "Task Resource Id", "core_tutorial")]
    [StringFieldDisplay("TaskResourceDataURL", "Task Resource Data URL")]
    [StringFieldDisplay("ResourceSetId", "ResourceSet Id", "default")]
    [StringFieldDisplay("ImageSetProviderId", "ImageSetProvider Id", "default")]
    [StringFieldDisplay("SplashScreenText", "Splash Screen Text")]
    [DoubleFieldDisplay("SplashScreenTextSizeScale", "Splash Screen Text Size Scale", 1.0)]
    [BoolDisplay("DisableCameraAndLights", "Disable Scene Camera and Lights")]
    [BoolDisplay("LoadInParallel", "Load In Parallel with Next Stage")]
    [BoolDisplay("UseMenuTransition", "Animation Transition Into Task", true)]

    public class CoreTutorialTaskStageInfo : GeneralBatteryStageInfo
    {
        #region Variables

        /// <summary>
        /// Display stage type text
        /// </summary>
        public override string DisplayStageTypeText { get { return "Core Tutorial Task"; } }

        /// <summary>
        /// Both strings return the stage label as entered, with no stage-type text added.
        /// </summary>
        public override string DisplayText { get { return StageLabel; } }
        public override string DisplayName { get { return StageLabel; } }


        /// <summary>
        /// Stored as the provider enum. Its dropdown takes options from GetResourceProviderType and
        /// starts at 0.
        /// </summary>
        [DisplayInputField("ResourceProvider")]
        public CoreStyle.StyledRoot.ResourceProviderType ResourceProvider { get; set; }

        /// <summary>
        /// Only Default, Adhd and AdhdNew are offered. Each value is taken from the enum member
        /// itself, so it follows the enum's numbering, and members not listed here cannot be picked
        /// in the editor.
        /// </summary>
        public static List<ValueNamePair> GetResourceProviderType()
        {
            return new List<ValueNamePair>
            {
                new ValueNamePair((int)CoreStyle.StyledRoot.ResourceProviderType.Default, "Default"),
                new ValueNamePair((int)CoreStyle.StyledRoot.ResourceProviderType.Adhd, "Adhd"),
                new ValueNamePair((int)CoreStyle.StyledRoot.ResourceProviderType.AdhdNew, "AdhdNew"),
            };
        }

        /// <summary>
        /// The chosen pair's number is stored as a TutorialID. The options come from
        /// GetTutorialType, and the default of 0 is the pair labelled None.
        /// </summary>
        [DisplayInputField("TutorialId")]
        public CoreTutorial.CoreTutorialTaskConfig.TutorialID TutorialId { get; set; }

        /// <summary>
        /// The class attribute gives this id a default of core_tutorial, while the data URL below
        /// has no default text.
        /// </summary>
        [DisplayInputField("TaskResourceId")]
        public string TaskResourceId { get; set; }

        [DisplayInputField("TaskResourceDataURL")]
        public string TaskResourceDataURL { get; set; }

        /// <summary>
        /// No default is given in its class attribute, unlike UseMenuTransition, which defaults to
        /// true.
        /// </summary>
        [DisplayInputField("ShowIncorrectAnswers")]
        public bool ShowIncorrectAnswers { get; set; }

        /// <summary>
        /// This id and the image set provider id both default to the text default.
        /// </summary>
        [DisplayInputField("ResourceSetId")]
        public string ResourceSetId { get; set; }

        [DisplayInputField("ImageSetProviderId")]
        public string ImageSetProviderId { get; set; }

        /// <summary>
        /// Whether the exit animation of the previous scene should be shown before transitioning to the task
        /// </summary>
        [DisplayInputField("UseMenuTransition")]
        public bool UseMenuTransition { get; set; }

        /// <summary>
        /// Whether the scene camera and lights of the task should be disabled to save processing
        /// </summary>
        [DisplayInputField("DisableCameraAndLights")]
        public bool DisableCameraAndLights { get; set; }

        /// <summary>
        /// Whether the battery stages following this stage should be loaded when this stage starts
        /// </summary>
        [DisplayInputField("LoadInParallel")]
        public bool LoadInParallel { get; set; }

        /// <summary>
        /// This allows tutorial configuration to be set at a global level
        /// </summary>
        /// <value>An empty tutorial configuration or a tutorial configuration</value>
        [PropertyGroupTitle("Global Tutorial Configuration", "BatteryStageConfiguration")]
        [PropertyGroupInfo("Globally sets additional configuration for tutorials. This is the same as adding a Global: Configuration Options stage with Core Tutorial Options")]
        [AppendSelection(typeof(CoreTutorial.CoreTutorialEmptyConfigurationOptions), typeof(CoreTutorial.CoreTutorialConfigurationOptions))]
        public IBatteryStageConfiguration BatteryStageConfiguration { get; set; }

        /// <summary>
        /// Helps to determine whether tutorial configuration should be refreshed
        /// </summary>
        public bool ShouldApplyConfiguration => this.BatteryStageConfiguration is not CoreTutorial.CoreTutorialEmptyConfigurationOptions;

        #endregion

        /// <summary>
        /// Values are written as integer literals rather than read from the TutorialID enum, so the
        /// dropdown offers exactly these pairs in this order. A TutorialID member has no option
        /// unless a pair with its number is added here.
        /// </summary>
        public static List<BGC.Parameters.ValueNamePair> GetTutorialType()
        {
            // The numbers are not consecutive, and the list keeps the order written here. None,
            // with value 0, comes first and matches the dropdown default.
            return new List<BGC.Parameters.ValueNamePair>{
                new BGC.Parameters.ValueNamePair(0, "None"),
                new BGC.Parameters.ValueNamePair(2, "Cancellation Dog"),
                new BGC.Parameters.ValueNamePair(5, "Cancellation Cat"),
                new BGC.Parameters.ValueNamePair(8, "Cancellation Letter"),
                new BGC.Parameters.ValueNamePair(9, "Cancellation Mixed"),
                new BGC.Parameters.ValueNamePair(12, "Corsi Swipe"),
                new BGC.Parameters.ValueNamePair(13, "Corsi Tap"),
                new BGC.Parameters.ValueNamePair(15, "Corsi Practice Simple"),
                new BGC.Parameters.ValueNamePair(17, "Flanker"),
                new BGC.Parameters.ValueNamePair(20, "GoNoGo NonGamified Spatial"),
                new BGC.Parameters.ValueNamePair(21, "GoNoGo NonGamified Spatial ADHD"),
                new BGC.Parameters.ValueNamePair(22, "GoNoGo NonGamified Nonspatial"),
                new BGC.Parameters.ValueNamePair(23, "GoNoGo RT"),
                new BGC.Parameters.ValueNamePair(24, "Knowledge Builder"),
                new BGC.Parameters.ValueNamePair(27, "Letter Number"),
                new BGC.Parameters.ValueNamePair(28, "Letter Number ADHD"),
                new BGC.Parameters.ValueNamePair(31, "Math Fluency"),
                new BGC.Parameters.ValueNamePair(32, "Mental Rotation"),
                new BGC.Parameters.ValueNamePair(35, "Millhill"),
                new BGC.Parameters.ValueNamePair(38, "MOT"),
                new BGC.Parameters.ValueNamePair(41, "n-Back n1"),
                new BGC.Parameters.ValueNamePair(42, "n-Back n2"),
                new BGC.Parameters.ValueNamePair(43, "n-Back n3"),
                new BGC.Parameters.ValueNamePair(44, "n-Back Circles n1"),
                new BGC.Parameters.ValueNamePair(45, "n-Back Circles n2"),
                new BGC.Parameters.ValueNamePair(46, "n-Back Circles n3"),
                new BGC.Parameters.ValueNamePair(51, "Paper Folding"),
                new BGC.Parameters.ValueNamePair(54, "PASAT+"),
                new BGC.Parameters.ValueNamePair(55, "RAPM"),
                new BGC.Parameters.ValueNamePair(58, "Reading Speed"),
                new BGC.Parameters.ValueNamePair(59, "Rule Switch Color"),
                new BGC.Parameters.ValueNamePair(62, "Rule Switch Shape"),
                new BGC.Parameters.ValueNamePair(65, "Rule Switch Letter"),
                new BGC.Parameters.ValueNamePair(68, "Rule Switch Number"),
                new BGC.Parameters.ValueNamePair(71, "Rule Switch Color/Shape Mixed"),
                new BGC.Parameters.ValueNamePair(74, "Rule Switch Letter/Number Mixed"),
                new BGC.Parameters.ValueNamePair(75, "Shipley"),
                new BGC.Parameters.ValueNamePair(78, "UCMRT"),
                new BGC.Parameters.ValueNamePair(81, "UFOV Face"),
                new BGC.Parameters.ValueNamePair(84, "UFOV Mixed"),
                new BGC.Parameters.ValueNamePair(87, "UFOV Star"),
                new BGC.Parameters.ValueNamePair(90, "UFOV Distractor"),
                new BGC.Parameters.ValueNamePair(93, "Verbal Knowledge")
            };
        }
    }
}
