/*
 * Defines the editable settings of the Word List stages. Class attributes declare each field's
 * key, label, default and range, and DisplayInputField attributes bind properties to those keys. A
 * shared abstract base gives every stage its label as display text, a continue-arrow flag, a
 * skip-button choice and a 15 fps target. Option families are interfaces with one class per
 * selectable choice, and AppendSelection lists the skip and end-trial choices for the editor. The
 * Boston naming stage fills its image-set dropdown from the ACTLibrary singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using BGC.Study;
using Stimuli;

namespace ACT.WordList
{
    // The base class for the Word List game stages
    [BoolDisplay("ShowContinueArrow", "Show Continue Arrow", false)]
    public abstract class WordListBaseStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The key matches the BoolDisplay declared on the class, whose default is false.
        /// </summary>
        [DisplayInputField("ShowContinueArrow"), OverrideDefaultOrdering(1000)]
        public bool ShowContinueArrow { get; set; }

        #region Why are these required?

        /// <summary>
        /// Both display strings return StageLabel, whose key and default text each subclass
        /// declares.
        /// </summary>
        public override string DisplayText
        {
            get { return StageLabel; }
        }

        public override string DisplayName
        {
            get { return StageLabel; }
        }

        #endregion


        /// <summary>
        /// The editor offers exactly these two skip choices.
        /// </summary>
        [AppendSelection(typeof(DontSkipType), typeof(AllowSkipType))]
        public ISkipButtonType SkipCheckType { get; set; }

        /// <summary>
        /// Fixed at 15 for every Word List stage; no subclass here overrides it.
        /// </summary>
        public override int GetTargetFrameRate() => 15;
    }

    [PropertyGroupTitle("Show Skip Button", "SkipButtonType")]
    [PropertyGroupInfo("Can this task be skipped, if so displays a skip button in the instructions")]
    public interface ISkipButtonType : IPropertyGroup
    {
        bool ShowSkipButton { get; }

        /// <summary>
        /// This default does nothing, so skip presses have no effect with DontSkipType.
        /// AllowSkipType supplies its own version.
        /// </summary>
        public void SetSkipPressed(bool pressed)
        {
        }
    }

    [PropertyChoiceTitle("Cant Skip", "NoAnswerCheck")]
    public class DontSkipType : CommonPropertyGroup, ISkipButtonType
    {
        public bool ShowSkipButton => false;
    }

    [PropertyChoiceTitle("Can Skip", "RunTask")]
    [StringFieldDisplay("RunTask", "Ran Task Variable", "")]
    public class AllowSkipType : CommonPropertyGroup, ISkipButtonType
    {
        public bool ShowSkipButton => true;

        /// <summary>
        /// A pressed skip sets RunTask to false and an unpressed state sets it to true, so the
        /// output records whether the task ran.
        /// </summary>
        public void SetSkipPressed(bool pressed) => RunTask = !pressed;

        /// <summary>
        /// Written out as an output field under the key held in RunTaskKey.
        /// </summary>
        [OutputField("RunTask")]
        public bool RunTask { get; set; }

        /// <summary>
        /// Holds the text entered in the "Ran Task Variable" field, which defaults to empty.
        /// </summary>
        [DisplayOutputFieldKey("RunTask")]
        public string RunTaskKey { get; set; }
    }

    // The Word List Boston Images Stage Script
    [PropertyChoiceTitle("ACT: Boston Naming", "ACTBostonNaming")]
    [PropertyChoiceInfo("Show images from the Boston Naming test and record responses.")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Boston Images")]
    [StringFieldDisplay("TitleText", "Title Text", "Image Naming")]
    [StringFieldDisplay("ImageCaption", "Image Caption", "Can you name this?")]
    [StringFieldDisplay("NextButtonText", "Next Button Text", "Next Image")]
    [StringDropdownDisplay("ImageSet", "Image Set", getListName: nameof(GetImageSetNames))]
    [BoolDisplay("UseNewImages", "Use New Images", false)]
    [IntFieldDisplay("MinRecordTime", "Minimum Record Time", 2000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("MaxDisplayTime", "Maximum Display Time (0 is inf)", 0, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("IntertrialInterval", "Intertrial Interval", 1000, 0, int.MaxValue, "ms")]
    public class WordListBostonImagesStageInfo : WordListBaseStageInfo
    {
        [DisplayInputField("TitleText")]
        public string TitleText { get; set; }

        [DisplayInputField("ImageCaption")]
        public string ImageCaption { get; set; }

        [DisplayInputField("NextButtonText")]
        public string NextButtonText { get; set; }

        /// <summary>
        /// Stores one of the Boston set names as text, picked from the GetImageSetNames dropdown.
        /// </summary>
        [DisplayInputField("ImageSet")]
        public string ImageSet { get; set; }

        [DisplayInputField("UseNewImages")]
        public bool UseNewImages { get; set; }

        [DisplayInputField("MinRecordTime")]
        public int MinRecordTime { get; set; }

        /// <summary>
        /// 0 is labelled as no limit. MinRecordTime, MaxDisplayTime and IntertrialInterval are all
        /// in ms with range 0 to int.MaxValue.
        /// </summary>
        [DisplayInputField("MaxDisplayTime")]
        public int MaxDisplayTime { get; set; }

        [DisplayInputField("IntertrialInterval")]   
        public int IntertrialInterval { get; set; }

        /// <summary>
        /// Selects whether a trial ends on a timeout or on the continue button.
        /// </summary>
        [AppendSelection(typeof(EndTrialTypeTimeout), typeof(EndTrialTypeContinueButton))]
        public IEndTrialType EndTrialType { get; set; }

        #region Extend Abstract BaseStageInfo Implementation

        public override string DisplayStageTypeText => "ACT Boston Naming";

        /// <summary>
        /// Declaring ModuleType.ACT ties the stage to the archive that ACTLibrary serves.
        /// </summary>
        public override void PopulateModuleTypes(ICollection<ModuleType> moduleTypes) =>
            moduleTypes.Add(ModuleType.ACT);

        #endregion

        /// <summary>
        /// Static because the ImageSet dropdown attribute names it. Calling it creates the
        /// ACTLibrary instance if none exists yet.
        /// </summary>
        public static List<string> GetImageSetNames() => ACTLibrary.Instance.GetBostonSetNames().ToList();
    }

    #region Boston Naming End Trial Option Types

    [PropertyChoiceTitle("Timeout", "EndTrialTypeTimeout")]
    [IntFieldDisplay("MaxRecordTime", "Maximum Record Time", 10000, 0, int.MaxValue, "ms")]
    public class EndTrialTypeTimeout : BGC.Parameters.CommonPropertyGroup, IEndTrialType
    {
        /// <summary>
        /// Defaults to 10000 ms and is used only when the timeout choice is selected.
        /// </summary>
        [DisplayInputField("MaxRecordTime")]
        public int MaxRecordTime { get; set; }
    }

    /// <summary>
    /// Carries no settings; choosing it is itself the setting.
    /// </summary>
    [PropertyChoiceTitle("Continue Button", "EndTrialTypeContinueButton")]
    public class EndTrialTypeContinueButton : BGC.Parameters.CommonPropertyGroup, IEndTrialType
    {
    }

    #endregion

    #region Countdown Types

    /// <summary>
    /// Carries no settings; choosing it turns the countdown off.
    /// </summary>
    [PropertyChoiceTitle("No Countdown", "NoCountdown")]
    public class NoCountdown : BGC.Parameters.CommonPropertyGroup, ICountdownType
    {
    }

    [PropertyChoiceTitle("Countdown", "Countdown")]
    [DoubleFieldDisplay("CountdownRate", "Countdown Rate", 1.0, 0.0, double.MaxValue, "words/s")]
    [StringFieldDisplay("CountdownText", "Countdown Text", "3, 2, 1")]
    public class Countdown : BGC.Parameters.CommonPropertyGroup, ICountdownType
    {
        /// <summary>
        /// Defaults to 1.0 words per second, and 0 is allowed.
        /// </summary>
        [DisplayInputField("CountdownRate")]
        public double CountdownRate { get; set; }

        [DisplayInputField("CountdownText")]
        public string CountdownText { get; set; }

        /// <summary>
        /// Splits on commas and trims each part, so "3, 2, 1" gives "3", "2" and "1". An empty
        /// string gives one empty entry.
        /// </summary>
        public List<string> GetCountdownTextList() => CountdownText.Split(',').Select(x => x.Trim()).ToList();
    }

    #endregion

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    #region Instructions Game Types

    // The Word List Instructions Stage Script

    [PropertyChoiceTitle("ACT: Word List Instructions", "WordListInstructions")]
    [PropertyChoiceInfo("Display Instructions to the user.")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Word List Instructions")]
    [IntFieldDisplay("Timeout", "Timeout", 0, 0, int.MaxValue, "ms")]
    [MultiLineStringFieldDisplay("Instructions", "Instructions", "")]
    public class WordListInstructionsStageInfo : WordListBaseStageInfo
    {
        [DisplayInputField("Instructions")]
        public string Instructions { get; set; }
        
        /// <summary>
        /// Defaults to 0 ms, with range 0 to int.MaxValue.
        /// </summary>
        [DisplayInputField("Timeout")]
        public int Timeout { get; set; }

        #region Extend Abstract BaseStageInfo Implementation

        public override string DisplayStageTypeText => "Word List Instructions";

        #endregion
    }

    #endregion

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    #region Multiple Choice Words Game Types

// The Word List Multiple Choice Words Stage Script

    [PropertyChoiceTitle("ACT: Multiple Choice Words", "MultipleChoiceWords")]
    [PropertyChoiceInfo("Show words with four answer choices. (Shipley)")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Multiple Choice Words")]
    [StringFieldDisplay("TitleText", "Title Text", "Choose One")]
    [StringFieldDisplay("InstructionsText", "Instructions", "")]
    [BoolDisplay("Practice", "Practice Mode", false)]
    public class WordListMultipleChoiceStageInfo : WordListBaseStageInfo
    {
        [DisplayInputField("TitleText")]
        public string TitleText { get; set; }

        [DisplayInputField("InstructionsText")]
        public string InstructionsText { get; set; }
        
        /// <summary>
        /// Shown inline as a property group; the download itself comes from the
        /// DownloadableJsonFile base.
        /// </summary>
        [DisplayPropertyGroupInline("WordsJsonURL", "Words Json")]
        public DownloadableWordsJsonFile WordsJson { get; set; }

        /// <summary>
        /// Defaults to false through the Practice BoolDisplay on the class.
        /// </summary>
        [DisplayInputField("Practice")]
        public bool Practice { get; set; }

        #region Extend Abstract BaseStageInfo Implementation

        public override string DisplayStageTypeText => "Multiple Choice Words";

        #endregion
    }

    /// <summary>
    /// Adds only editor titles and a default URL to the base JSON downloadable.
    /// </summary>
    [PropertyChoiceTitle("Words Json File", "DownloadableWordsJsonFile")]
    [PropertyChoiceInfo("Words Json File")]
    [StringFieldDisplay("URL", "URL", "https://downloads.example/PART/Images/ShipleyWords.json")]
    public class DownloadableWordsJsonFile : Downloadable.DownloadableJsonFile
    {
    }

    #endregion
}
