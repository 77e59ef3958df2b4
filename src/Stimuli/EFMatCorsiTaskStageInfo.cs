/*
 * Holds the Corsi stage's settings for the battery editor. Properties bind by DisplayInputField
 * key to the class attributes with the same key, which give each one its label, starting value and
 * bounds. The enum fields take their types from EFMatCorsiTaskConfig and EFMatCorsiDatasetConfig,
 * and their dropdown attributes give no starting value.
 */
using BGC.Parameters;
using EFMatCorsi;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat block-tapping (Corsi) stage: blocks lit one after another, then tapped
	/// back, forwards or backwards. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Corsi Task", "EFMatCorsiTask")]
	[PropertyChoiceInfo("EFMat Corsi Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Corsi Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("TutorialMode", "Tutorial Mode", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[EnumDropdownDisplay("DifficultyAlgorithm", "Difficulty Algorithm")]
	[EnumDropdownDisplay("SequenceType", "Sequence Type")]
	[IntFieldDisplay("FixedPracticeTrials", "Fixed Practice Trials (0: all)", 0, 0, int.MaxValue)]
	[IntFieldDisplay("FixedRemedialTrials", "Fixed Remedial Trials (0: all)", 0, 0, int.MaxValue)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
	[DoubleFieldDisplay("PreTaskTime", "Pre Task Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimDisplayTime", "Stim Display Time", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UsingDragMode", "Using Drag Mode", false)]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	public class EFMatCorsiTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed; the list text and the name follow StageLabel.
		public override string DisplayStageTypeText => "EFMat Corsi Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnlyType")] public EFMatCorsiTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		// Tutorial Mode is a separate switch from EnableTutorial. It starts off, while the three
		// Enable switches start on.
		[DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		// Both dropdowns take their enums from EFMatCorsiDatasetConfig.
		[DisplayInputField("DifficultyAlgorithm")] public EFMatCorsiDatasetConfig.DifficultyAlgorithmType DifficultyAlgorithm { get; set; }
		[DisplayInputField("SequenceType")] public EFMatCorsiDatasetConfig.SequenceTypes SequenceType { get; set; }
		// Per their labels, 0 in either count means all trials, and both start at 0.
		[DisplayInputField("FixedPracticeTrials")] public int FixedPracticeTrials { get; set; }
		[DisplayInputField("FixedRemedialTrials")] public int FixedRemedialTrials { get; set; }
		// Starts at 1.
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		// Phase times start at 0.5 s before the task, 1 s of display, 15 s to respond, 1.5 s of
		// feedback and 0.5 s of ITI.
		[DisplayInputField("PreTaskTime")] public double PreTaskTime { get; set; }
		[DisplayInputField("StimDisplayTime")] public double StimDisplayTime { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		// Drag mode starts off.
		[DisplayInputField("UsingDragMode")] public bool UsingDragMode { get; set; }
		// Off by default, as in the other EFMat stages shown here.
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
	}
}
