/*
 * Holds the settings of the Back 2 Task stage. Each attribute on the class gives a field's label,
 * its default and, for numbers, its range. Each property then takes the field whose key it names
 * in DisplayInputField, so a key must match its attribute exactly.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the Back 2 Task stage, run alone; the MURI hub stage's Back2 fields run the same
	/// task hub-managed, and their defaults are these. Times are in seconds: a trial that needs a
	/// response waits TrialTimeoutTime for it, one that needs none NoResponseRequiredTimeoutTime.
	/// </summary>
	[PropertyChoiceTitle("Back 2 Task", "Back2Task")]
	[PropertyChoiceInfo("Back 2 Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Back 2 Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "0, 1, 2, 3")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("NoResponseRequiredTimeoutTime", "No Response Required Timeout Time", 5, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	public class Back2TaskStageInfo : GeneralBatteryStageInfo
	{
		// Fixed text, the same as the stage's choice title.
		public override string DisplayStageTypeText => "Back 2 Task";
		// DisplayText and DisplayName both return StageLabel, so editing the label changes both.
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		// Trials is held as raw text with an empty default. PracticeTrials below defaults to the
		// comma-separated "0, 1, 2, 3".
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		// These four durations range from 0 upward with no upper bound. Their defaults are 1 s for
		// the ITI, 2 s for the stimulus, and 10 s and 5 s for the two timeouts.
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		[DisplayInputField("NoResponseRequiredTimeoutTime")] public double NoResponseRequiredTimeoutTime { get; set; }
		// The default is the string "default".
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		// Both opacities range from 0 to 1, with defaults of 1 when enabled and 0.25 when
		// disabled. The attributes give these as float literals, but the properties store doubles.
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		// Plain text with an empty default. It sits beside the UsingKeyboardInputs flag above.
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
	}
}
