/*
 * Holds the settings of a standalone Sternberg stage for the battery editor. Each public property
 * is tied by its DisplayInputField key to the class attribute with the same key, which sets the
 * field's label, starting value and bounds. For example, List1Duration shows as "List 1 Duration",
 * starts at 4 and accepts 0 up to double.MaxValue seconds. The stage's name and list text both
 * come from StageLabel, inherited from GeneralBatteryStageInfo and declared with the task title as
 * its starting text.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the DMCC Sternberg Task stage, run alone; the MURI hub stage's Sternberg fields run
	/// the same task hub-managed. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("DMCC Sternberg Task", "DmccSternbergTask")]
	[PropertyChoiceInfo("DMCC Sternberg Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "DMCC Sternberg Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[DoubleFieldDisplay("List1Duration", "List 1 Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("List2Duration", "List 2 Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("DelayDuration", "Delay Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ProbeDuration", "Probe Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "5, 8, 10")]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	public class DmccSternbergTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed. The list text and the name both follow the editable StageLabel,
		// so two Sternberg stages in one battery are told apart only by their labels.
		public override string DisplayStageTypeText => "DMCC Sternberg Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// Each key string must equal the class attribute's key exactly, so a new field needs both
		// a property and a matching display attribute. DatasetId starts as "default".
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		// The list, delay and probe durations each start at 4 s and may be 0 but not negative.
		[DisplayInputField("List1Duration")] public double List1Duration { get; set; }
		[DisplayInputField("List2Duration")] public double List2Duration { get; set; }
		[DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
		[DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
		// The inter-trial interval starts at 2 s, half of each phase duration.
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		/// <summary>
		/// Counted from the probe's onset.
		/// </summary>
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		/// <summary>
		/// Item indices of the data file, such as "0, 3, 5"; empty takes every item.
		/// </summary>
		[DisplayInputField("Trials")] public string Trials { get; set; }
		// Uses the same comma-and-space index list as Trials; its starting value picks items 5, 8
		// and 10.
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		// Both opacities are bounded to 0 through 1. By default an enabled button is fully opaque
		// and a disabled one is at 0.25.
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
		// Off by default; KeyboardInputs, below, names the keys.
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		/// <summary>
		/// The NO and YES keys, as KeyCode names separated by a comma and a space.
		/// </summary>
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		// Off by default, like UsingKeyboardInputs.
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
	}
}
