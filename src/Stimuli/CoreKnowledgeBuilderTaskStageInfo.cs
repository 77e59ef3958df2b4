using BGC.Parameters;
using CoreKnowledgeBuilder;
using Downloadable;

namespace Stimuli
{
	/// <summary>
	/// Info for the Core Knowledge Builder stage: the questions of a set of the stage's task data
	/// file, answered by choosing among their answers; a practice (and its remedial round) on
	/// the listed questions, then rounds of the assessment until one passes or fails. Times are in
	/// seconds; a timer of 0 sets no limit.
	/// </summary>
	[PropertyChoiceTitle("Core Knowledge Builder Task", "CoreKnowledgeBuilderTask")]
	[PropertyChoiceInfo("Core Knowledge Builder Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Core Knowledge Builder Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[IntFieldDisplay("NumRounds", "Number Of Rounds", 15, 1, int.MaxValue)]
	[IntFieldDisplay("TrialsPerRound", "Trials Per Round", 10, 1, int.MaxValue)]
	[StringFieldDisplay("CustomPracticeTrials", "Practice Trials", "1, 2, 3")]
	[StringFieldDisplay("CustomRemedialTrials", "Remedial Trials", "1, 2, 3")]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 0, int.MaxValue)]
	[DoubleFieldDisplay("PassPercentage", "Pass Percentage", 0.7, 0.0, 1.0)]
	[DoubleFieldDisplay("FailPercentage", "Fail Percentage", 0.5, 0.0, 1.0)]
	[StringFieldDisplay("StimulsSetKey", "Stimulus Set Key", "example")]
	[DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 5.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TimerDuration", "Timer Duration", 0.0, 0.0, double.MaxValue, "s")]
	[BoolDisplay("RandomizeAnswerOrder", "Randomize Answer Order", false)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class CoreKnowledgeBuilderTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "Core Knowledge Builder Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnlyType")] public CoreKnowledgeBuilderTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		[DisplayInputField("NumRounds")] public int NumRounds { get; set; }
		[DisplayInputField("TrialsPerRound")] public int TrialsPerRound { get; set; }
		[DisplayInputField("CustomPracticeTrials")] public string CustomPracticeTrials { get; set; }
		[DisplayInputField("CustomRemedialTrials")] public string CustomRemedialTrials { get; set; }
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		[DisplayInputField("PassPercentage")] public double PassPercentage { get; set; }
		[DisplayInputField("FailPercentage")] public double FailPercentage { get; set; }
		[DisplayInputField("StimulsSetKey")] public string StimulsSetKey { get; set; }
		[DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		[DisplayInputField("TimerDuration")] public double TimerDuration { get; set; }
		[DisplayInputField("RandomizeAnswerOrder")] public bool RandomizeAnswerOrder { get; set; }
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }

		/// <summary>
		/// The task data file: a JSON array of objects holding the "Trials" (the question sets,
		/// each under its key), "Labels", "ProblemTypes", "Resources" and "SourceDatas".
		/// </summary>
		[DisplayPropertyGroupInline("TaskDataJson", "Task Data JSON")]
		public DownloadableJsonFile TaskDataJson { get; set; }
	}
}
