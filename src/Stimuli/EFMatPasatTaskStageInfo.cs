/*
 * Declares the editable settings of the PASAT stage, each class attribute pairing a label, default
 * and range with the property whose DisplayInputField key matches it. Where the magnitude, number
 * line and Stroop stages choose a TaskOnlyType, this one has a plain TaskOnly flag, off by
 * default.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat PASAT stage: numbers shown one at a time, the sum of the last two
	/// tapped among buttons that show the sums from MinSum to MaxSum. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Pasat Task", "EFMatPasatTask")]
	[PropertyChoiceInfo("EFMat Pasat Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Pasat Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 0, int.MaxValue)]
	[IntFieldDisplay("MinSum", "Min Sum", 2, 0, int.MaxValue)]
	[IntFieldDisplay("MaxSum", "Max Sum", 18, 0, int.MaxValue)]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 3.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimDisplayTime", "Stim Display Time", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 0.5, 0.0, double.MaxValue, "s")]
	public class EFMatPasatTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Pasat Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		/// <summary>
		/// Defaults to 2 here, against 1 in the magnitude, number line and Stroop stages.
		/// </summary>
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		[DisplayInputField("MinSum")] public int MinSum { get; set; }
		/// <summary>
		/// With the defaults 2 and 18, the buttons run from 2 through 18, which makes 18 − 2 + 1 =
		/// 17 buttons.
		/// </summary>
		[DisplayInputField("MaxSum")] public int MaxSum { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("StimDisplayTime")] public double StimDisplayTime { get; set; }
		/// <summary>
		/// Defaults to 0.5 s. With StimDisplayTime at 1.0 s and ResponseTime at 3.0 s, the default
		/// times are all far shorter than the magnitude stage's 15 s response.
		/// </summary>
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
	}
}
