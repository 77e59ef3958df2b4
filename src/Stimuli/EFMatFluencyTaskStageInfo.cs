/*
 * Holds the fluency stage's settings for the battery editor. Simple values bind by
 * DisplayInputField key to the same-keyed class attributes, which set each one's label, starting
 * value and bounds. SkipScreens and DatasetList take their enums from EFMatFluencyTaskConfig.
 * FeedbackSettings is an object group offering MuriFeedbackSettings, from NewMuri.
 */
using BGC.Parameters;
using EFMatFluency;
using NewMuri;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat fluency stage: an equation answered on a number pad, the assessment
	/// bounded by a countdown (AssessmentTimer seconds). Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Fluency Task", "EFMatFluencyTask")]
	[PropertyChoiceInfo("EFMat Fluency Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Fluency Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[BoolDisplay("EnableAssessment", "Enable Assessment", true)]
	[BoolDisplay("UsingRemedial", "Using Remedial", true)]
	[EnumDropdownDisplay("SkipScreens", "Skip Screens")]
	[BoolDisplay("ShowTimer", "Show Timer", true)]
	[EnumDropdownDisplay("DatasetList", "Dataset List")]
	[IntFieldDisplay("NumTrialsPerPracticeBlock", "Trials Per Practice Block", 6, 0, int.MaxValue)]
	[IntFieldDisplay("NumTrialsPerBlock", "Trials Per Block", 21, 0, int.MaxValue)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 0, int.MaxValue)]
	[DoubleFieldDisplay("StimPrepDuration", "Stim Prep Duration", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("CueDuration", "Cue Duration", 3.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 5.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.0, 0.0, double.MaxValue, "s")]
	[IntFieldDisplay("AssessmentTimer", "Assessment Timer", 180, 0, int.MaxValue, "s")]
	public class EFMatFluencyTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed; the list text and the name follow StageLabel.
		public override string DisplayStageTypeText => "EFMat Fluency Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// TaskOnly starts off, while the four Enable switches start on.
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
		// UsingRemedial is a separate switch from EnableRemedial; both start on.
		[DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
		// The dropdown attributes for both enums give no starting value.
		[DisplayInputField("SkipScreens")] public EFMatFluencyTaskConfig.SkipScreens SkipScreens { get; set; }
		// Starts on.
		[DisplayInputField("ShowTimer")] public bool ShowTimer { get; set; }
		[DisplayInputField("DatasetList")] public EFMatFluencyTaskConfig.FluencyDatasetList DatasetList { get; set; }
		// Starts at 6 trials per practice block and 21 per block.
		[DisplayInputField("NumTrialsPerPracticeBlock")] public int NumTrialsPerPracticeBlock { get; set; }
		[DisplayInputField("NumTrialsPerBlock")] public int NumTrialsPerBlock { get; set; }
		// Starts at 2.
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		// Times start at 1 s of prep, 3 s of cue, 5 s to respond and 0.5 s of feedback.
		[DisplayInputField("StimPrepDuration")] public double StimPrepDuration { get; set; }
		[DisplayInputField("CueDuration")] public double CueDuration { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		// The only time field in this stage that starts at 0.
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		// Whole seconds, starting at 180, which is three minutes.
		[DisplayInputField("AssessmentTimer")] public int AssessmentTimer { get; set; }

		// An object group with empty title text; the editor offers only MuriFeedbackSettings.
		[PropertyGroupTitle("Feedback Settings", "")]
		[AppendSelection(typeof(MuriFeedbackSettings))]
		public MuriFeedbackSettings FeedbackSettings { get; set; }
	}
}
