/*
 * Configures the New Back 2 task stage with the same attribute scheme as the Core EVT stage: class
 * attributes declare each field's key, label, default and bounds, and DisplayInputField binds each
 * property to its key by string. Unlike that stage it has no difficulty algorithm, item selector,
 * popup or option choices. Instead it carries a downloadable JSON file property and free-text
 * Trials and PracticeTrials strings. It also implements INewMURICloseButtonValue and exposes an
 * EnableCloseButton setting.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using BGC.Parameters.ClassInfo;
using Database.Fetching.BackTask;
using Downloadable;
using Framework.Modules;
using Framework.Modules.Runtime;
using NewMuri;
using NL;
using Sirenix.OdinInspector;
using SRResultsAccessor;
using Stimuli;
using System.IO;
using UnityEngine;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using CoreEVT;
using Algorithm.ItemSelector;

namespace Stimuli
{
    // EnableTutorial and NoResponseRequiredTimeoutTime are keys this stage has and the Core EVT
    // stage lacks, while its DatasetId is free text defaulting to "default", with no dropdown.
    [PropertyChoiceTitle("New Back 2 Task", "NewBack2Task")]
    [PropertyChoiceInfo("New Back 2 Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Back 2 Task")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableAssessment", "EnableAssessment", true)]
    [BoolDisplay("EnableTutorial", "EnableTutorial", true)]
    [BoolDisplay("EnablePractice", "EnablePractice", true)]
    [BoolDisplay("EnableRemedial", "EnableRemedial", true)]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [IntFieldDisplay("StimulusVerticalOffset", "Stimulus Vertical Offset", 0, int.MinValue, int.MaxValue)]
    [DoubleFieldDisplay("StimulusScale", "Stimulus Scalability", 1.0f)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.0f, suffix: "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2f, suffix: "s")]
    [DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8f, suffix: "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", 0.5f, suffix: "s")]
    [DoubleFieldDisplay("NoResponseRequiredTimeoutTime", "No Response Required Timeout Time", 5f, suffix: "s")]
    [BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]

    [BoolDisplay("EnableCloseButton", "Enable Close Button", false)]

    public class NewBack2TaskStageInfo : GeneralBatteryStageInfo, INewMURICloseButtonValue
    {
        public override string DisplayStageTypeText => "New Back 2 Task";

        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")]
        public string DatasetId { get; set; }

        // Uses nameof for its key, so renaming the property keeps the binding, unlike the string
        // keys elsewhere; it has no matching class attribute, the inline group carrying its own
        // label.
        [DisplayPropertyGroupInline(nameof(TrialJsonFile), "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }

        [DisplayInputField("TaskOnly")]
        public bool TaskOnly { get; set; }

        [DisplayInputField("EnableAssessment")]
        public bool EnableAssessment { get; set; }

        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }

        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }

        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }

        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        // Bounded by int.MinValue and int.MaxValue, so any int, negative included, is accepted;
        // the default is 0.
        [DisplayInputField("StimulusVerticalOffset")]
        public int StimulusVerticalOffset { get; set; }

        [DisplayInputField("ITIDuration")]
        public double ITIDuration { get; set; }

        [DisplayInputField("StimulusDisplayTime")]
        public double StimulusDisplayTime { get; set; }

        // Defaults to 1.0 and, unlike the opacities, has no bounds in its attribute.
        [DisplayInputField("StimulusScale")]
        public double StimulusScale { get; set; }

        [DisplayInputField("ResponseTimeOutTime")]
        public double ResponseTimeOutTime { get; set; }

        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }

        // A timeout separate from ResponseTimeOutTime, defaulting to 5 s against that one's 8 s.
        [DisplayInputField("NoResponseRequiredTimeoutTime")]
        public double NoResponseRequiredTimeoutTime { get; set; }

        [DisplayInputField("FixedStimDuration")]
        public bool FixedStimDuration { get; set; }

        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }

        // Both opacities are bounded to 0 through 1, with defaults of 1.0 and 0.25 as in the Core
        // EVT stage.
        [DisplayInputField("EnabledResponseButtonOpacity")]
        public double EnabledResponseButtonOpacity { get; set; }

        [DisplayInputField("DisabledResponseButtonOpacity")]
        public double DisabledResponseButtonOpacity { get; set; }

        [DisplayInputField("UsingKeyboardInputs")]
        public bool UsingKeyboardInputs { get; set; }

        // KeyboardInputs, Trials and PracticeTrials all default to empty strings and are free
        // text; this class sets no format for them.
        [DisplayInputField("KeyboardInputs")]
        public string KeyboardInputs { get; set; }

        [DisplayInputField("UsingKeyboardTextLabels")]
        public bool UsingKeyboardTextLabels { get; set; }

        [DisplayInputField("Trials")]
        public string Trials { get; set; }

        [DisplayInputField("PracticeTrials")]
        public string PracticeTrials { get; set; }

        // Defaults to false per its BoolDisplay.
        [DisplayInputField("EnableCloseButton")]
        public bool EnableCloseButton { get; set; }
    }
}
