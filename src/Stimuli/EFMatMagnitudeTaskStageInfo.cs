/*
 * Declares the editable settings of the magnitude comparison stage. The class attributes give each
 * setting its label, default and allowed range, and each property takes its value through the
 * DisplayInputField key of the same name. DisplayText and DisplayName both return StageLabel,
 * while DisplayStageTypeText stays fixed, so two stages of this type differ in their display
 * strings only by their labels.
 */
using BGC.Parameters;
using EFMatComparison;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat magnitude stage: two numbers (whole or fractions), the larger tapped.
	/// Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Magnitude Task", "EFMatMagnitudeTask")]
	[PropertyChoiceInfo("EFMat Magnitude Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Magnitude Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[EnumDropdownDisplay("NumberType", "Number Type")]
	[DoubleFieldDisplay("HighlightTime", "Highlight Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UseSubmitButton", "Use Submit Button", true)]
	[BoolDisplay("UsingRemedial", "Using Remedial", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class EFMatMagnitudeTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Magnitude Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// Its type comes from EFMatComparisonTaskConfig, the same one the Stroop stage uses, so
		/// both stages offer the same choices here.
		/// </summary>
		[DisplayInputField("TaskOnlyType")] public EFMatComparisonTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("NumberType")] public EFMatComparisonDatasetItem.NumberSetLabel NumberType { get; set; }
		[DisplayInputField("HighlightTime")] public double HighlightTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("UseSubmitButton")] public bool UseSubmitButton { get; set; }
		[DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
		/// <summary>
		/// Accepts 0 or more, with a default of 1. It sits beside EnableRemedial and UsingRemedial,
		/// which are two separate flags with separate keys.
		/// </summary>
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
		/// <summary>
		/// The type is written global::SkinType because the property shares the enum's name, and
		/// inside the class SkinType alone would mean this property. The display attribute defaults
		/// it to the EFMat skin.
		/// </summary>
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }
	}
}
