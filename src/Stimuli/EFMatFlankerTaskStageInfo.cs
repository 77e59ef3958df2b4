/*
 * Holds the flanker stage's settings for the battery editor. Simple values bind by
 * DisplayInputField key to the same-keyed class attributes, which set each one's label, starting
 * value and bounds. TaskOnlyType and StimType reuse types from the congruency namespace. Algorithm
 * is an object group whose only offered type is EFMatFlankerStandardSequence.
 */
using BGC.Parameters;
using EFMatCongruency;
using EFMatFlanker;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat flanker stage: a shape between two flankers, the same shape or the
	/// other, answered by the centre one's side. Times are in seconds. It is not a congruency stage
	/// info, so the flanker panel begins it through its own DoBeginTask.
	/// </summary>
	[PropertyChoiceTitle("EFMat Flanker Task", "EFMatFlankerTask")]
	[PropertyChoiceInfo("EFMat Flanker Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Flanker Task")]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("TutorialMode", "Tutorial Mode", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[EnumDropdownDisplay("StimType", "Stim Type")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimDisplayTime", "Stim Display Time", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[IntFieldDisplay("PracticeRoundsPerStim", "Practice Rounds Per Stim", 2, 0, int.MaxValue)]
	[BoolDisplay("UsingJitter", "Using Jitter", false)]
	[DoubleFieldDisplay("JitterAmount", "Jitter Amount", 0.0, 0.0, double.MaxValue)]
	[DoubleFieldDisplay("JitterVerticalBound", "Jitter Vertical Bound", 0.0, 0.0, double.MaxValue)]
	[DoubleFieldDisplay("JitterHorizontalBound", "Jitter Horizontal Bound", 0.0, 0.0, double.MaxValue)]
	[BoolDisplay("SkipEndScreen", "Skip End Screen", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 4, 0, int.MaxValue)]
	[DoubleFieldDisplay("StimSize", "Stim Size", 1.0, 0.0, double.MaxValue)]
	[DoubleFieldDisplay("StimSeparation", "Stim Separation", 0.0, 0.0, double.MaxValue)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class EFMatFlankerTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed; the list text and the name follow StageLabel.
		public override string DisplayStageTypeText => "EFMat Flanker Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// Off by default.
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
		// The enum comes from EFMatCongruencyTaskConfig.
		[DisplayInputField("TaskOnlyType")] public EFMatCongruencyTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		// Tutorial Mode is a separate switch from EnableTutorial. It starts off, while the three
		// Enable switches start on.
		[DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		// The stimulus enum comes from EFMatCongruencyDatasetItem.
		[DisplayInputField("StimType")] public EFMatCongruencyDatasetItem.StimType StimType { get; set; }
		// Times start at 15 s to respond, 1 s of display, 1.5 s of feedback and 0.5 s of ITI.
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("StimDisplayTime")] public double StimDisplayTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		// Starts at 2 rounds per stimulus.
		[DisplayInputField("PracticeRoundsPerStim")] public int PracticeRoundsPerStim { get; set; }
		// Jitter starts off. Its amount and both bounds start at 0, and their attributes give no
		// unit.
		[DisplayInputField("UsingJitter")] public bool UsingJitter { get; set; }
		[DisplayInputField("JitterAmount")] public double JitterAmount { get; set; }
		[DisplayInputField("JitterVerticalBound")] public double JitterVerticalBound { get; set; }
		[DisplayInputField("JitterHorizontalBound")] public double JitterHorizontalBound { get; set; }
		// Starts on.
		[DisplayInputField("SkipEndScreen")] public bool SkipEndScreen { get; set; }
		// Starts at 4, where the Corsi stage starts at 1.
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		// Size starts at 1 and separation at 0; neither attribute gives a unit.
		[DisplayInputField("StimSize")] public double StimSize { get; set; }
		[DisplayInputField("StimSeparation")] public double StimSeparation { get; set; }
		// This is an object group titled "Algorithm", not a DisplayInputField; the editor offers
		// only EFMatFlankerStandardSequence.
		[PropertyGroupTitle("Algorithm", "Algorithm")]
		[AppendSelection(typeof(EFMatFlankerStandardSequence))]
		public EFMatFlankerStandardSequence Algorithm { get; set; }
		// global:: names the top-level SkinType enum rather than this property of the same name;
		// the class attribute starts it at SkinType.EFMat.
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }
	}
}
