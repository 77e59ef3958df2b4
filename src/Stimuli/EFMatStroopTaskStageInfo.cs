/*
 * Declares the editable settings of the Stroop stage, pairing each class attribute's label,
 * default and range with the property whose DisplayInputField key matches. Like the magnitude
 * stage, it reuses the comparison task's TaskOnlyType and dataset enums. It adds trial counts and
 * the number range that the pairs are drawn from. The StimType dropdown defaults to Animals and
 * the skin to EFMat.
 */
using BGC.Parameters;
using EFMatComparison;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat Stroop stage: pairs of numbers or animals from Min to Max, at least
	/// MinDiff apart, shown at sizes that agree with their order or not; the larger tapped. Times
	/// are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Stroop Task", "EFMatStroopTask")]
	[PropertyChoiceInfo("EFMat Stroop Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Stroop Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[EnumDropdownDisplay("StimType", "Stim Type", (int)EFMatComparisonDatasetItem.StimType.Animals, null)]
	[DoubleFieldDisplay("HighlightTime", "Highlight Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[IntFieldDisplay("NumberOfTrialsPerCondition", "Number Of Trials Per Condition", 20, 0, int.MaxValue)]
	[IntFieldDisplay("NumberOfStimulusSizes", "Number Of Stimulus Sizes", 2, 1, int.MaxValue)]
	[IntFieldDisplay("Min", "Min", 2, 0, int.MaxValue)]
	[IntFieldDisplay("Max", "Max", 6, 0, int.MaxValue)]
	[IntFieldDisplay("MinDiff", "Min Diff", 2, 1, int.MaxValue)]
	[BoolDisplay("UsingRemedial", "Using Remedial", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
	[BoolDisplay("UseSubmitButton", "Use Submit Button", true)]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class EFMatStroopTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Stroop Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnlyType")] public EFMatComparisonTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		// Declared with EFMatComparisonDatasetItem.StimType, whose Animals value the attribute
		// casts to int as the dropdown's default.
		[DisplayInputField("StimType")] public EFMatComparisonDatasetItem.StimType StimType { get; set; }
		[DisplayInputField("HighlightTime")] public double HighlightTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		// Defaults to 20 and may be set to 0.
		[DisplayInputField("NumberOfTrialsPerCondition")] public int NumberOfTrialsPerCondition { get; set; }
		// Along with MinDiff, one of the two settings here whose lower bound is 1 rather than 0;
		// the default is 2.
		[DisplayInputField("NumberOfStimulusSizes")] public int NumberOfStimulusSizes { get; set; }
		[DisplayInputField("Min")] public int Min { get; set; }
		[DisplayInputField("Max")] public int Max { get; set; }
		// A lower bound of 1 keeps the two values of a pair distinct under the summary's rule.
		// With Min 2, Max 6 and MinDiff 2, the pair 2 and 4 qualifies but 2 and 3 does not, and
		// the largest possible gap is 6 − 2 = 4.
		[DisplayInputField("MinDiff")] public int MinDiff { get; set; }
		[DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		[DisplayInputField("UseSubmitButton")] public bool UseSubmitButton { get; set; }
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
		// global::SkinType names the enum, since SkinType alone inside the class would mean this
		// property.
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }
	}
}
