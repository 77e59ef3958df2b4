/*
 * Declares the editable settings of the number line stage: each class attribute names a setting
 * with its label, default and range, and the property with the matching DisplayInputField key
 * carries its value. Unlike the magnitude stage, it has MarkDisplayTime and no FeedbackTime or
 * skin, and UseSubmitButton defaults to false here rather than true.
 */
using BGC.Parameters;
using EFMatNumberLine;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat number line stage: a number placed on a line by dragging to its spot,
	/// right within a tenth of the line. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Number Line Task", "EFMatNumberLineTask")]
	[PropertyChoiceInfo("EFMat Number Line Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Number Line Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[EnumDropdownDisplay("NumberType", "Number Type")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("HighlightTime", "Highlight Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("MarkDisplayTime", "Mark Display Time", 2.0, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UseSubmitButton", "Use Submit Button", false)]
	[BoolDisplay("UsingRemedial", "Using Remedial", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	public class EFMatNumberLineTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Number Line Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnlyType")] public EFMatNumberLineTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		/// <summary>
		/// Uses the number line dataset's own NumberSetLabel enum, not the comparison one, so its
		/// choices can differ from the magnitude stage's.
		/// </summary>
		[DisplayInputField("NumberType")] public EFMatNumberLineDatasetItem.NumberSetLabel NumberType { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("HighlightTime")] public double HighlightTime { get; set; }
		/// <summary>
		/// Defaults to 2 s, four times the 0.5 s highlight, and like every time here it may not go
		/// below 0.
		/// </summary>
		[DisplayInputField("MarkDisplayTime")] public double MarkDisplayTime { get; set; }
		[DisplayInputField("UseSubmitButton")] public bool UseSubmitButton { get; set; }
		[DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
		/// <summary>
		/// The number of practice errors that leads to remedial, 0 or more, with a default of 1.
		/// </summary>
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
	}
}
