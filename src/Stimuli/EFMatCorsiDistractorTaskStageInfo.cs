/*
 * Holds the settings of the Corsi-with-distractor stage for the battery editor. Each property
 * binds by its DisplayInputField key to the same-keyed class attribute, which sets its label,
 * starting value and bounds. The time fields start at 15 s to respond, 1.5 s of feedback, 0.5 s of
 * ITI, 1 s of stimulus display and 0.5 s before the task.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat block-tapping stage with distractors: after each block lit, a shape to
	/// answer by its side. Times are in seconds, for both tasks.
	/// </summary>
	[PropertyChoiceTitle("EFMat Corsi Distractor Task", "EFMatCorsiDistractorTask")]
	[PropertyChoiceInfo("EFMat Corsi Distractor Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Corsi Distractor Task")]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimDisplayTime", "Stim Display Time", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("PreTaskTime", "Pre Task Time", 0.5, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UsingDragMode", "Using Drag Mode", false)]
	public class EFMatCorsiDistractorTaskStageInfo : GeneralBatteryStageInfo
	{
		/// <summary>
		/// The type text is fixed; the list text and the name follow StageLabel.
		/// </summary>
		public override string DisplayStageTypeText => "EFMat Corsi Distractor Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// Off by default.
		/// </summary>
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		[DisplayInputField("StimDisplayTime")] public double StimDisplayTime { get; set; }
		[DisplayInputField("PreTaskTime")] public double PreTaskTime { get; set; }
		/// <summary>
		/// Drag mode starts off.
		/// </summary>
		[DisplayInputField("UsingDragMode")] public bool UsingDragMode { get; set; }
	}
}
