using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using BGC.Parameters;
using NewMuri;

namespace Stimuli
{
	/// <summary>
	/// Info for the Chegss Task stage, the listening task on NewMuri.Core: background noise, a
	/// spoken word, then pictures, one of which a tap picks. Its fields follow the New Muri
	/// Starter Task's. The new tutorial runs alone, driven by a parallel tutorial task; otherwise
	/// the task-only stage runs alone, or the stages that are enabled run in order. With the
	/// difficulty algorithm on, its level sets the noise volume and the trial cap is off. Times
	/// are in seconds.
	/// </summary>
	[PropertyChoiceTitle("Chegss Task", "ChegssTask")]
	[PropertyChoiceInfo("Chegss Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Chegss Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableAssessment", "EnableAssessment", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimulusDelayDuration", "Delay Before The Word", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("NoiseVolume", "Noise Volume (without the difficulty algorithm)", 0.5, 0.0, 1.0)]
	[BoolDisplay("UseDifficultyAlgorithm", "Use Difficulty Algorithm", false)]
	[IntFieldDisplay("TerminateAfterNTrials", "Terminate After N Trials (0: all, without the difficulty algorithm)", 0, 0, int.MaxValue)]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0, 0.0, 1.0)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25, 0.0, 1.0)]
	public class ChegssTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "Chegss Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("StimulusDelayDuration")] public double StimulusDelayDuration { get; set; }
		[DisplayInputField("ResponseTimeOutTime")] public double ResponseTimeOutTime { get; set; }
		[DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
		[DisplayInputField("NoiseVolume")] public double NoiseVolume { get; set; }
		[DisplayInputField("UseDifficultyAlgorithm")] public bool UseDifficultyAlgorithm { get; set; }
		[DisplayInputField("TerminateAfterNTrials")] public int TerminateAfterNTrials { get; set; }
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }

		[PropertyGroupTitle("Feedback Settings", "")]
		[AppendSelection(typeof(MuriFeedbackSettings))]
		public MuriFeedbackSettings FeedbackSettings { get; set; }

		[PropertyGroupTitle("Difficulty Algorithm", "")]
		[AppendSelection(typeof(ChegssStandardAlgorithm))]
		public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

		[PropertyGroupTitle("Trial Data Selection", "")]
		[AppendSelection(typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector),
			typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector))]
		public IItemSelector ItemSelector { get; set; }
	}

	/// <summary>
	/// The standard progression of the listening task, whose level sets the noise volume: level 1
	/// plays it at MinimumVolume and MaximumDifficulty at full volume, the levels between evenly
	/// spaced.
	/// </summary>
	[IntFieldDisplay("StartingDifficulty", "Starting Level", 1, 1, 15)]
	[IntFieldDisplay("MaximumDifficulty", "Maximum Level", 8, 2, 15)]
	[IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1)]
	[IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct to Advance", 1, 1)]
	[IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", 1, 1)]
	[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
	[DoubleFieldDisplay("MinimumVolume", "Minimum Noise Volume", 0.3, 0.0, 1.0)]
	public class ChegssStandardAlgorithm : StandardDifficultyProgressionAlgorithm
	{
		[DisplayInputField("MinimumVolume")]
		public double MinimumVolume { get; set; }
	}
}
