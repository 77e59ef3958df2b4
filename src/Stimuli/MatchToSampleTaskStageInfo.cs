using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using BGC.Parameters;
using NewMuri;
using static Stimuli.NewMuriStarterTaskStageInfo;

namespace Stimuli
{
	/// <summary>
	/// Info for the Match To Sample Task stage, on NewMuri.Core: the samples, then the choices, one
	/// of which a tap picks. Its fields and difficulty algorithms are the New Muri Starter
	/// Task's. The new tutorial runs alone, driven by a parallel tutorial task; otherwise the
	/// task-only stage runs alone, or the stages that are enabled run in order. The samples show
	/// for the stimulus display time (fixed) or each for its own time until the answer; the
	/// response buttons open after the response delay, following each sample's time when responses
	/// wait for the stimulus. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("Match To Sample Task", "MatchToSampleTask")]
	[PropertyChoiceInfo("Match To Sample Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Match To Sample Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableAssessment", "EnableAssessment", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseDelayDuration", "Response Delay Duration", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", 0.5, 0.0, double.MaxValue, "s")]
	[BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
	[BoolDisplay("DisableResponseDuringStim", "Disable Response Buttons While Stim Plays", true)]
	[BoolDisplay("UseDifficultyAlgorithm", "Use Difficulty Algorithm", false)]
	[IntFieldDisplay("TerminateAfterNTrials", "Terminate After N Trials (0: all, without the difficulty algorithm)", 0, 0, int.MaxValue)]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0, 0.0, 1.0)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25, 0.0, 1.0)]
	public class MatchToSampleTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "Match To Sample Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
		[DisplayInputField("ResponseTimeOutTime")] public double ResponseTimeOutTime { get; set; }
		[DisplayInputField("ResponseDelayDuration")] public double ResponseDelayDuration { get; set; }
		[DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
		[DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
		[DisplayInputField("DisableResponseDuringStim")] public bool DisableResponseDuringStim { get; set; }
		[DisplayInputField("UseDifficultyAlgorithm")] public bool UseDifficultyAlgorithm { get; set; }
		[DisplayInputField("TerminateAfterNTrials")] public int TerminateAfterNTrials { get; set; }
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }

		[PropertyGroupTitle("Feedback Settings", "")]
		[AppendSelection(typeof(MuriFeedbackSettings))]
		public MuriFeedbackSettings FeedbackSettings { get; set; }

		[PropertyGroupTitle("Difficulty Algorithm", "")]
		[AppendSelection(typeof(NewMuriStarterStandardAlgorithm), typeof(NewMuriStarterLivesDifficultyAlgorithm),
			typeof(NewMuriStarterSimpleStaircaseAlgorithmClass), typeof(NewMuriStarterFixedAlgorithm),
			typeof(NewMuriStarterOnlineWeightedAlgorithm), typeof(NewMuriStarterRecencyWeightedAlgorithm))]
		public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

		[PropertyGroupTitle("Trial Data Selection", "")]
		[AppendSelection(typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector),
			typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector))]
		public IItemSelector ItemSelector { get; set; }
	}
}
