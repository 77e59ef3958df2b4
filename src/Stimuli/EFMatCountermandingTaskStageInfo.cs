/*
 * Holds the countermanding stage's settings for the battery editor. Properties bind by
 * DisplayInputField key to the same-keyed class attributes, which set each one's label, starting
 * value and bounds. TaskOnlyType reuses EFMatCongruencyTaskConfig's enum, which is why
 * EFMatCongruency is imported. Mixed round counts are split by side and by target or non-target.
 * For example, a mixed block starts with 12 rounds for each of the four pairs: left target, left
 * non-target, right target and right non-target.
 */
using BGC.Parameters;
using EFMatCongruency;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat countermanding stage: a shape on the left or the right, tapped on its own
	/// side for the target and on the other for the non-target, in target, non-target and mixed
	/// blocks. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("EFMat Countermanding Task", "EFMatCountermandingTask")]
	[PropertyChoiceInfo("EFMat Countermanding Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Countermanding Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[BoolDisplay("EnableTargetTutorial", "Enable Target Tutorial", true)]
	[BoolDisplay("EnableTargetPractice", "Enable Target Practice", true)]
	[BoolDisplay("EnableTargetRemedial", "Enable Target Remedial", true)]
	[BoolDisplay("EnableTargetAssessment", "Enable Target Assessment", true)]
	[BoolDisplay("EnableNonTargetTutorial", "Enable Non-Target Tutorial", true)]
	[BoolDisplay("EnableNonTargetPractice", "Enable Non-Target Practice", true)]
	[BoolDisplay("EnableNonTargetRemedial", "Enable Non-Target Remedial", true)]
	[BoolDisplay("EnableNonTargetAssessment", "Enable Non-Target Assessment", true)]
	[BoolDisplay("EnableMixedTutorial", "Enable Mixed Tutorial", true)]
	[BoolDisplay("EnableMixedPractice", "Enable Mixed Practice", true)]
	[BoolDisplay("EnableMixedRemedial", "Enable Mixed Remedial", true)]
	[DoubleFieldDisplay("ResponseTime", "Response Time", 15.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0.0, double.MaxValue, "s")]
	[IntFieldDisplay("NumPracticeMinCorrect", "Num Practice Min Correct", 2, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedPracticeMinCorrect", "Num Mixed Practice Min Correct", 3, 0, int.MaxValue)]
	[IntFieldDisplay("NumPracticeRoundsEachSide", "Num Practice Rounds Each Side", 2, 0, int.MaxValue)]
	[IntFieldDisplay("NumTrainingRoundsEachSide", "Num Training Rounds Each Side", 6, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedPracticeLeftTargetRounds", "Num Mixed Practice Left Target Rounds", 1, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedPracticeLeftNonTargetRounds", "Num Mixed Practice Left Non-Target Rounds", 1, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedPracticeRightTargetRounds", "Num Mixed Practice Right Target Rounds", 1, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedPracticeRightNonTargetRounds", "Num Mixed Practice Right Non-Target Rounds", 1, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedLeftTargetRounds", "Num Mixed Left Target Rounds", 12, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedLeftNonTargetRounds", "Num Mixed Left Non-Target Rounds", 12, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedRightTargetRounds", "Num Mixed Right Target Rounds", 12, 0, int.MaxValue)]
	[IntFieldDisplay("NumMixedRightNonTargetRounds", "Num Mixed Right Non-Target Rounds", 12, 0, int.MaxValue)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class EFMatCountermandingTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed; the list text and the name follow StageLabel.
		public override string DisplayStageTypeText => "EFMat Countermanding Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// The type comes from EFMatCongruencyTaskConfig, not from a countermanding config.
		[DisplayInputField("TaskOnlyType")] public EFMatCongruencyTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		// The target blocks get tutorial, practice, remedial and assessment switches, all starting
		// on.
		[DisplayInputField("EnableTargetTutorial")] public bool EnableTargetTutorial { get; set; }
		[DisplayInputField("EnableTargetPractice")] public bool EnableTargetPractice { get; set; }
		[DisplayInputField("EnableTargetRemedial")] public bool EnableTargetRemedial { get; set; }
		[DisplayInputField("EnableTargetAssessment")] public bool EnableTargetAssessment { get; set; }
		// The same four switches for non-target blocks, all starting on.
		[DisplayInputField("EnableNonTargetTutorial")] public bool EnableNonTargetTutorial { get; set; }
		[DisplayInputField("EnableNonTargetPractice")] public bool EnableNonTargetPractice { get; set; }
		[DisplayInputField("EnableNonTargetRemedial")] public bool EnableNonTargetRemedial { get; set; }
		[DisplayInputField("EnableNonTargetAssessment")] public bool EnableNonTargetAssessment { get; set; }
		// Mixed blocks have tutorial, practice and remedial switches but no assessment switch
		// among these fields.
		[DisplayInputField("EnableMixedTutorial")] public bool EnableMixedTutorial { get; set; }
		[DisplayInputField("EnableMixedPractice")] public bool EnableMixedPractice { get; set; }
		[DisplayInputField("EnableMixedRemedial")] public bool EnableMixedRemedial { get; set; }
		// Times start at 15 s to respond, 0.5 s of ITI and 1.5 s of feedback.
		[DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		[DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
		// The minimum correct count starts at 2 for practice and at 3 for mixed practice.
		[DisplayInputField("NumPracticeMinCorrect")] public int NumPracticeMinCorrect { get; set; }
		[DisplayInputField("NumMixedPracticeMinCorrect")] public int NumMixedPracticeMinCorrect { get; set; }
		// Per-side counts start at 2 practice rounds and 6 training rounds on each of left and
		// right.
		[DisplayInputField("NumPracticeRoundsEachSide")] public int NumPracticeRoundsEachSide { get; set; }
		[DisplayInputField("NumTrainingRoundsEachSide")] public int NumTrainingRoundsEachSide { get; set; }
		// Mixed practice starts with one round for each side-and-kind pair.
		[DisplayInputField("NumMixedPracticeLeftTargetRounds")] public int NumMixedPracticeLeftTargetRounds { get; set; }
		[DisplayInputField("NumMixedPracticeLeftNonTargetRounds")] public int NumMixedPracticeLeftNonTargetRounds { get; set; }
		[DisplayInputField("NumMixedPracticeRightTargetRounds")] public int NumMixedPracticeRightTargetRounds { get; set; }
		[DisplayInputField("NumMixedPracticeRightNonTargetRounds")] public int NumMixedPracticeRightNonTargetRounds { get; set; }
		// The mixed block counts start at 12 for each side-and-kind pair, and any of them may be
		// 0.
		[DisplayInputField("NumMixedLeftTargetRounds")] public int NumMixedLeftTargetRounds { get; set; }
		[DisplayInputField("NumMixedLeftNonTargetRounds")] public int NumMixedLeftNonTargetRounds { get; set; }
		[DisplayInputField("NumMixedRightTargetRounds")] public int NumMixedRightTargetRounds { get; set; }
		[DisplayInputField("NumMixedRightNonTargetRounds")] public int NumMixedRightNonTargetRounds { get; set; }
		// global:: names the top-level SkinType enum rather than this property of the same name;
		// the class attribute starts it at SkinType.EFMat.
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }
	}
}
