/*
 * Declares the editable settings of the rule-switch stage: each class attribute gives a setting
 * its label, default and lower bound, and the property whose DisplayInputField key matches carries
 * the value. It keeps two remedial thresholds, one for each kind of practice, and an ITITime. Like
 * the PASAT stage, it has a TaskOnly flag rather than a TaskOnlyType.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat rule-switch stage: a letter and a number, sorted to the card with the
	/// same letter or number as the trial's rule says. A single-rule practice fails with
	/// SinglePracticeErrorsForRemedial errors, the mixed one with MixedPracticeErrorsForRemedial.
	/// Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Rule Switch Task", "EFMatRuleSwitchTask")]
	[PropertyChoiceInfo("EFMat Rule Switch Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Rule Switch Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[IntFieldDisplay("SinglePracticeErrorsForRemedial", "Single Practice Errors For Remedial", 2, 0, int.MaxValue)]
	[IntFieldDisplay("MixedPracticeErrorsForRemedial", "Mixed Practice Errors For Remedial", 3, 0, int.MaxValue)]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 5.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	public class EFMatRuleSwitchTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Rule Switch Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("SinglePracticeErrorsForRemedial")] public int SinglePracticeErrorsForRemedial { get; set; }
		/// <summary>
		/// Defaults to 3, against the single practice's 2, and both accept 0 or more.
		/// </summary>
		[DisplayInputField("MixedPracticeErrorsForRemedial")] public int MixedPracticeErrorsForRemedial { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		/// <summary>
		/// Defaults to 0.5 s, half the 1.0 s FeedbackTime, and may not go below 0.
		/// </summary>
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		/// <summary>
		/// Off by default, as in each EFMat stage here that has this setting.
		/// </summary>
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
	}
}
