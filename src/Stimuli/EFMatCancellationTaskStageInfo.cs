/*
 * Holds the EFMat cancellation stage's settings for the battery editor. Simple values bind by
 * DisplayInputField key to the same-keyed class attributes, which set each one's label, starting
 * value and bounds. Algorithm and SessionTimedTaskProperties are different: they are object
 * groups, each headed by PropertyGroupTitle and offered the types listed in its AppendSelection
 * attributes. The block switches come in three sets of practice, remedial and assessment, for dog,
 * cat and mixed blocks, and all of them start on.
 */
using BGC.Parameters;
using CoreSessionTimer;
using EFMatCancellation;

namespace Stimuli
{
	/// <summary>
	/// Info for the EFMat cancellation stage: rows of animals, the dogs tapped in dog blocks, the
	/// cats in cat blocks and both in mixed blocks. Times are in seconds. Its algorithm's outputs,
	/// the assessment's hits, misses and wrong taps, go to the script context when it ends.
	/// </summary>
	[PropertyChoiceTitle("EFMat Cancellation Task", "EFMatCancellationTask")]
	[PropertyChoiceInfo("EFMat Cancellation Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Cancellation Task")]
	[EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
	[EnumDropdownDisplay("TutorialType", "Tutorial Type")]
	[BoolDisplay("EnableFeedbackAudio", "Enable Feedback Audio", false)]
	[DoubleFieldDisplay("MasterVolume", "Master Volume", 1.0, 0.0, 1.0)]
	[BoolDisplay("EnableFirstPracticeTrial", "Enable First Practice Trial (untimed)", true)]
	[BoolDisplay("EnableDogPractice", "Enable Dog Practice", true)]
	[BoolDisplay("EnableDogRemedial", "Enable Dog Remedial", true)]
	[BoolDisplay("EnableDogAssessment", "Enable Dog Assessment", true)]
	[BoolDisplay("EnableCatPractice", "Enable Cat Practice", true)]
	[BoolDisplay("EnableCatRemedial", "Enable Cat Remedial", true)]
	[BoolDisplay("EnableCatAssessment", "Enable Cat Assessment", true)]
	[BoolDisplay("EnableMixedPractice", "Enable Mixed Practice", true)]
	[BoolDisplay("EnableMixedRemedial", "Enable Mixed Remedial", true)]
	[BoolDisplay("EnableMixedAssessment", "Enable Mixed Assessment", true)]
	[EnumDropdownDisplay("StimSet", "Stim Set")]
	[BoolDisplay("EnableInstructions", "Enable Instructions", true)]
	[BoolDisplay("EnableCircularOutline", "Enable Circular Outline", true)]
	[BoolDisplay("EnableCircularOutlineForMockTrial", "Enable Circular Outline For Mock Trial", true)]
	[BoolDisplay("ShowScore", "Show Score", true)]
	[BoolDisplay("UsingRandomTargets", "Using Random Targets", false)]
	[BoolDisplay("UsingRandomDistribution", "Using Random Distribution", false)]
	[IntFieldDisplay("PracticeBlockAmount", "Practice Block Amount", 1, 0, int.MaxValue)]
	[IntFieldDisplay("SingleBlockAmount", "Single Block Amount", 1, 0, int.MaxValue)]
	[IntFieldDisplay("MixedBlockAmount", "Mixed Block Amount", 1, 0, int.MaxValue)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 0, int.MaxValue)]
	[IntFieldDisplay("SingleBlockLength", "Single Block Length (0: its rows)", 60, 0, int.MaxValue, "s")]
	[IntFieldDisplay("MixedBlockLength", "Mixed Block Length (0: its rows)", 60, 0, int.MaxValue, "s")]
	[DoubleFieldDisplay("TimePerRow", "Time Per Row", 5.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("SpeedModifier", "Speed Modifier", 1.0, 0.01, double.MaxValue)]
	[IntFieldDisplay("NumOfSetsPerBlock", "Rows Per Block", 3, 1, int.MaxValue)]
	[BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
	[BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
	[EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
	public class EFMatCancellationTaskStageInfo : GeneralBatteryStageInfo
	{
		// The stage type text is constant, while the list text and the name both follow
		// StageLabel.
		public override string DisplayStageTypeText => "EFMat Cancellation Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// Both enums are nested in EFMatCancellationTaskConfig, and their dropdown attributes give
		// no starting value.
		[DisplayInputField("TaskOnlyType")] public EFMatCancellationTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		[DisplayInputField("TutorialType")] public EFMatCancellationTaskConfig.TutorialType TutorialType { get; set; }
		// Feedback audio starts off. MasterVolume is bounded to 0 through 1 and starts at 1.
		[DisplayInputField("EnableFeedbackAudio")] public bool EnableFeedbackAudio { get; set; }
		[DisplayInputField("MasterVolume")] public double MasterVolume { get; set; }
		// Its label marks the first practice trial as untimed; it starts on.
		[DisplayInputField("EnableFirstPracticeTrial")] public bool EnableFirstPracticeTrial { get; set; }
		// Nine switches follow, one for each pairing of block kind (dog, cat, mixed) with phase
		// (practice, remedial, assessment), and each starts on.
		[DisplayInputField("EnableDogPractice")] public bool EnableDogPractice { get; set; }
		[DisplayInputField("EnableDogRemedial")] public bool EnableDogRemedial { get; set; }
		[DisplayInputField("EnableDogAssessment")] public bool EnableDogAssessment { get; set; }
		[DisplayInputField("EnableCatPractice")] public bool EnableCatPractice { get; set; }
		[DisplayInputField("EnableCatRemedial")] public bool EnableCatRemedial { get; set; }
		[DisplayInputField("EnableCatAssessment")] public bool EnableCatAssessment { get; set; }
		[DisplayInputField("EnableMixedPractice")] public bool EnableMixedPractice { get; set; }
		[DisplayInputField("EnableMixedRemedial")] public bool EnableMixedRemedial { get; set; }
		[DisplayInputField("EnableMixedAssessment")] public bool EnableMixedAssessment { get; set; }
		// The stimulus set enum comes from EFMatCancellationTaskConfig.
		[DisplayInputField("StimSet")] public EFMatCancellationTaskConfig.StimSetType StimSet { get; set; }
		[DisplayInputField("EnableInstructions")] public bool EnableInstructions { get; set; }
		// Two outline switches, one for normal trials and one for the mock trial, both starting
		// on.
		[DisplayInputField("EnableCircularOutline")] public bool EnableCircularOutline { get; set; }
		[DisplayInputField("EnableCircularOutlineForMockTrial")] public bool EnableCircularOutlineForMockTrial { get; set; }
		[DisplayInputField("ShowScore")] public bool ShowScore { get; set; }
		// Both randomization switches start off.
		[DisplayInputField("UsingRandomTargets")] public bool UsingRandomTargets { get; set; }
		[DisplayInputField("UsingRandomDistribution")] public bool UsingRandomDistribution { get; set; }
		// This is not a DisplayInputField. The editor shows it as a group titled "Algorithm" whose
		// only offered type is EFMatCancellationStandardAlgorithm.
		[PropertyGroupTitle("Algorithm", "Algorithm")]
		[AppendSelection(typeof(EFMatCancellationStandardAlgorithm))]
		public EFMatCancellationStandardAlgorithm Algorithm { get; set; }
		// The three block counts start at 1 each and may be 0.
		[DisplayInputField("PracticeBlockAmount")] public int PracticeBlockAmount { get; set; }
		[DisplayInputField("SingleBlockAmount")] public int SingleBlockAmount { get; set; }
		[DisplayInputField("MixedBlockAmount")] public int MixedBlockAmount { get; set; }
		// Starts at 2.
		[DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
		// Block lengths are whole seconds, starting at 60. Their labels state that 0 takes the
		// block's rows instead.
		[DisplayInputField("SingleBlockLength")] public int SingleBlockLength { get; set; }
		[DisplayInputField("MixedBlockLength")] public int MixedBlockLength { get; set; }
		// Starts at 5 s per row; ITITime, below, starts at 0.5 s.
		[DisplayInputField("TimePerRow")] public double TimePerRow { get; set; }
		[DisplayInputField("ITITime")] public double ITITime { get; set; }
		// Unlike the time fields, its lower bound is 0.01 rather than 0; it starts at 1.
		[DisplayInputField("SpeedModifier")] public double SpeedModifier { get; set; }
		// The editor labels this "Rows Per Block"; it must be at least 1 and starts at 3.
		[DisplayInputField("NumOfSetsPerBlock")] public int NumOfSetsPerBlock { get; set; }
		// A second object group, with empty title text. The editor offers either
		// NullSessionTimedTaskProperties or GeneralSessionTimedTaskProperties, and either is held
		// through the ISessionTimedTaskProperties interface.
		[PropertyGroupTitle("Session Timer Properties", "")]
		[AppendSelection(typeof(NullSessionTimedTaskProperties))]
		[AppendSelection(typeof(GeneralSessionTimedTaskProperties))]
		public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
		// A debug switch labelled "Debug: Show Session Time", off by default.
		[DisplayInputField("ShowSessionDebug")] public bool ShowSessionDebug { get; set; }
		// Off by default.
		[DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
		// global:: names the top-level SkinType enum rather than this property of the same name.
		// The class attribute starts it at SkinType.EFMat, cast to int for the attribute argument.
		[DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }
	}
}
