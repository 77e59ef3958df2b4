/*
 * Declares the settings of one New DMCC AX-CPT stage as editable fields. Each display attribute on
 * the class names a field and gives its label, default and range. The property whose
 * DisplayInputField carries the same key holds that field's value. The durations are doubles
 * bounded below by zero, the stage flags are bools, and the trial lists are strings. The trial
 * file is shown inline as a downloadable group.
 */
using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
	/// <summary>
	/// Info for the New DMCC AX-CPT Task stage, the AX-CPT on NewJalvotia.Core. The new tutorial
	/// runs alone, driven by a parallel tutorial task; otherwise the task-only stage runs alone,
	/// or the stages that are enabled run in order. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("New DMCC AX-CPT Task", "NewDmccAxCptTask")]
	[PropertyChoiceInfo("New DMCC AX-CPT Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "New DMCC AX-CPT Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[BoolDisplay("EnableTutorial2", "Enable Tutorial 2", true)]
	[BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
	[BoolDisplay("EnableRemedial2", "Enable Remedial 2", true)]
	[BoolDisplay("EnableAssessment", "Enable Assessment", true)]
	[DoubleFieldDisplay("CueDuration", "Cue Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("DelayDuration", "Delay Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("BorderDuration", "Border Duration", 0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ProbeDuration", "Probe Duration", 2, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("Response1TimeoutTime", "Response1 Timeout Time", 1, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("Response2TimeoutTime", "Response2 Timeout Time", 1, 0.0, double.MaxValue, "s")]
	[BoolDisplay("FixedStimDuration", "Fixed Stim Duration", true)]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "3, 4, 6")]
	[StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "16, 18, 22")]
	public class NewDmccAxCptTaskStageInfo : GeneralBatteryStageInfo
	{
		// The type text is fixed, while the display text and name both follow StageLabel, which
		// the class attribute defaults to the same words as the type text.
		public override string DisplayStageTypeText => "New DMCC AX-CPT Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// Defaults to the word default; the field takes any string.
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		// Shown inline as a property group labelled Trial JSON File rather than as one input
		// field, so no display attribute on the class declares it.
		[DisplayPropertyGroupInline(nameof(TrialJsonFile), "Trial JSON File")]
		public DownloadableJsonFile TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		// Off by default, unlike the tutorial, practice, remedial and assessment flags below,
		// which all default to on; its label notes that it needs a parallel tutorial task.
		[DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
		[DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
		[DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; }
		[DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
		[DisplayInputField("CueDuration")] public double CueDuration { get; set; }
		[DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
		// Defaults to 0 s, the only duration in this stage whose default is zero.
		[DisplayInputField("BorderDuration")] public double BorderDuration { get; set; }
		[DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
		// Its default is written as the float literal 1.3f, which widens to about 1.2999999523
		// when it becomes the double default, unlike the whole-number defaults of the other
		// durations.
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("Response1TimeoutTime")] public double Response1TimeoutTime { get; set; }
		[DisplayInputField("Response2TimeoutTime")] public double Response2TimeoutTime { get; set; }
		// On by default here.
		[DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
		// Empty by default, while the two practice lists default to comma-separated text such as
		// 3, 4, 6; all three are kept as entered strings and nothing here parses them.
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
	}
}
