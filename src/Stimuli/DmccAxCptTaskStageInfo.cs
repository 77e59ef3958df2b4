/*
 * Declares the DMCC AX-CPT stage's settings as properties, each paired by key with a display
 * attribute on the class that gives its label, default and, for numbers, bounds. TMPro is imported
 * only for the FontStyles type of FontStyle. Unlike the Core task stages, it holds a TaskOnly flag
 * rather than a task-only enum. It also has no algorithm, output or skin settings.
 */
using BGC.Parameters;
using TMPro;

namespace Stimuli
{
	/// <summary>
	/// Info for the DMCC AX-CPT Task stage, run alone; the MURI hub stage's AxCpt fields run the
	/// same task hub-managed. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("DMCC AX-CPT Task", "DmccAxCptTask")]
	[PropertyChoiceInfo("DMCC AX-CPT Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "DMCC AX-CPT Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[BoolDisplay("EnableTutorial2", "Enable Tutorial 2", true)]
	[BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
	[BoolDisplay("EnableRemedial2", "Enable Remedial 2", true)]
	[DoubleFieldDisplay("CueDuration", "Cue Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("DelayDuration", "Delay Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("BorderDuration", "Border Duration", 0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ProbeDuration", "Probe Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("Response1TimeoutTime", "Response1 Timeout Time", 1, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("Response2TimeoutTime", "Response2 Timeout Time", 1, 0.0, double.MaxValue, "s")]
	[BoolDisplay("FixedStimDuration", "Fixed Stim Duration", true)]
	[StringFieldDisplay("LeftButtonText", "Left Button Text", "")]
	[StringFieldDisplay("RightButtonText", "Right Button Text", "")]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0f, 0.0f, 1.0f)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0.0f, 1.0f)]
	[IntFieldDisplay("FontSize", "Font Size", 0, 0, int.MaxValue, "")]
	[EnumDropdownDisplay("FontName", "Font Name")]
	[EnumDropdownDisplay("FontStyle", "Font Style")]
	[StringFieldDisplay("ITIColor", "ITI Color", "")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "3, 4, 6")]
	[StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "16, 18, 22")]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	public class DmccAxCptTaskStageInfo : GeneralBatteryStageInfo
	{
		// Stage lists show StageLabel, which defaults to "DMCC AX-CPT Task".
		public override string DisplayStageTypeText => "DMCC AX-CPT Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// DatasetId defaults to "default", and TrialJsonFile to empty.
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		// Six round flags, tutorial, practice and remedial twice over, all true by default.
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
		[DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
		[DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; }
		// The defaults are a cue of 2 s, a delay of 2 s, a border of 0 s and a probe of 2 s.
		[DisplayInputField("CueDuration")] public double CueDuration { get; set; }
		[DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
		[DisplayInputField("BorderDuration")] public double BorderDuration { get; set; }
		[DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
		// The default is the float literal 1.3f, which widens to a double just under 1.3, about
		// 1.2999999523.
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		// Both response timeouts default to 1 s.
		[DisplayInputField("Response1TimeoutTime")] public double Response1TimeoutTime { get; set; }
		[DisplayInputField("Response2TimeoutTime")] public double Response2TimeoutTime { get; set; }
		[DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
		/// <summary>
		/// An empty text leaves the button its label from the trial data.
		/// </summary>
		[DisplayInputField("LeftButtonText")] public string LeftButtonText { get; set; }
		// Defaults to empty, as LeftButtonText does.
		[DisplayInputField("RightButtonText")] public string RightButtonText { get; set; }
		// Opacities range from 0 to 1, with defaults of 1 and 0.25. Both are exact as floats, so
		// they widen to double unchanged.
		[DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
		[DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
		// Defaults to 0, the lowest value the field takes.
		[DisplayInputField("FontSize")] public int FontSize { get; set; }
		// The dropdown attributes of FontName and FontStyle name no default.
		[DisplayInputField("FontName")] public DmccAxCpt.DmccAxCptTaskConfig.DmccAxCPTFonts FontName { get; set; }
		[DisplayInputField("FontStyle")] public FontStyles FontStyle { get; set; }
		// A color given as text, empty by default.
		[DisplayInputField("ITIColor")] public string ITIColor { get; set; }
		// Empty by default; the two practice lists default to "3, 4, 6" and "16, 18, 22".
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
		// Keyboard inputs and keyboard text labels are off by default, and KeyboardInputs is
		// empty.
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
	}
}
