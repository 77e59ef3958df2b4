/*
 * Declares the DMCC Cued Task Switching stage's settings as properties, each paired by key with a
 * display attribute on the class that gives its label, default and, for numbers, bounds. It
 * follows the AX-CPT stage's layout with these differences: three rounds of tutorial, practice and
 * remedial flags and practice lists, a feedback duration, and one cued-trial timeout in place of
 * two response timeouts. It has no font, border, button text or ITI color settings.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the DMCC Cued Task Switching Task stage, run alone; the MURI hub stage's
	/// CuedTaskSwitching fields run the same task hub-managed, and the defaults are the hub's.
	/// Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("DMCC Cued Task Switching Task", "DmccCuedTaskSwitchingTask")]
	[PropertyChoiceInfo("DMCC Cued Task Switching Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "DMCC Cued Task Switching Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[BoolDisplay("EnableTutorial2", "Enable Tutorial 2", true)]
	[BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
	[BoolDisplay("EnableRemedial2", "Enable Remedial 2", true)]
	[BoolDisplay("EnableTutorial3", "Enable Tutorial 3", true)]
	[BoolDisplay("EnablePractice3", "Enable Practice 3", true)]
	[BoolDisplay("EnableRemedial3", "Enable Remedial 3", true)]
	[DoubleFieldDisplay("CueDuration", "Cue Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("DelayDuration", "Delay Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ProbeDuration", "Probe Duration", 4, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0.8f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.2f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("CuedTrialTimeoutTime", "Cued Trial Timeout Time", 5, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "2, 5, 6")]
	[StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "11, 13, 16")]
	[StringFieldDisplay("PracticeTrials3", "Practice Trials 3", "")]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	public class DmccCuedTaskSwitchingTaskStageInfo : GeneralBatteryStageInfo
	{
		// Stage lists show StageLabel, which defaults to "DMCC Cued Task Switching Task".
		public override string DisplayStageTypeText => "DMCC Cued Task Switching Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// DatasetId defaults to "default", and TrialJsonFile to empty.
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		// Nine round flags, three rounds each of tutorial, practice and remedial, all true by
		// default.
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
		[DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
		[DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; }
		[DisplayInputField("EnableTutorial3")] public bool EnableTutorial3 { get; set; }
		[DisplayInputField("EnablePractice3")] public bool EnablePractice3 { get; set; }
		[DisplayInputField("EnableRemedial3")] public bool EnableRemedial3 { get; set; }
		// The defaults are a cue of 2 s, a delay of 4 s and a probe of 4 s; the answer window
		// defaults to 5 s.
		[DisplayInputField("CueDuration")] public double CueDuration { get; set; }
		[DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
		[DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
		// The feedback and ITI defaults are the float literals 0.8f and 1.2f. They widen to
		// doubles of about 0.8000000119 and 1.2000000477.
		[DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		/// <summary>
		/// How long the answer window stays open, from the probe's onset.
		/// </summary>
		[DisplayInputField("CuedTrialTimeoutTime")] public double CuedTrialTimeoutTime { get; set; }
		// Trials is empty by default. The three practice lists default to "2, 5, 6", "11, 13, 16"
		// and empty.
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
		[DisplayInputField("PracticeTrials3")] public string PracticeTrials3 { get; set; }
		// Opacities range from 0 to 1, with defaults of 1 and 0.25.
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
		// Keyboard inputs and keyboard text labels are off by default, and KeyboardInputs is
		// empty.
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
	}
}
