/*
 * Declares the settings of one New Squared Simon stage as editable fields, each bound by a shared
 * key to a display attribute on the class that sets its label, default and range. It has the same
 * trial-count pair, item selector and time constraint choices as the Stroop stage. Its trial file
 * is a plain string rather than a downloadable group.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the New Squared Simon Task stage, the Simon task on NewMuri.Core. The new tutorial
	/// runs alone, driven by a parallel tutorial task; otherwise the task-only stage runs alone,
	/// or the stages that are enabled run in order. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("New Squared Simon Task", "NewLanneVoTask")]
	[PropertyChoiceInfo("New Squared Simon Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "New Squared Simon Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
	[BoolDisplay("EnablePractice", "Enable Practice", true)]
	[BoolDisplay("EnableRemedial", "Enable Remedial", true)]
	[BoolDisplay("EnableAssessment", "Enable Assessment", true)]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.0f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10.0f, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
	[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
	[IntFieldDisplay("TrialCount", "Trial Count", 0, int.MinValue, int.MaxValue, "")]
	public class NewLanneVoTaskStageInfo : GeneralBatteryStageInfo
	{
		/// <summary>
		/// The type text shown is New Squared Simon Task, while the choice key in the title
		/// attribute is NewLanneVoTask; both refer to this class.
		/// </summary>
		public override string DisplayStageTypeText => "New Squared Simon Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// Defaults to the word default.
		/// </summary>
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		/// <summary>
		/// A string field that defaults to empty, declared by a class attribute, unlike the inline
		/// downloadable file of the DMCC Stroop and AX-CPT stages.
		/// </summary>
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		/// <summary>
		/// Off by default, while the other stage flags default to on.
		/// </summary>
		[DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
		/// <summary>
		/// Defaults to 0 s here, whereas the Stroop stage's ITI defaults to 0.25 s.
		/// </summary>
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
		/// <summary>
		/// Defaults to 0, and its range runs from int.MinValue, so negative counts pass the field.
		/// </summary>
		[DisplayInputField("TrialCount")] public int TrialCount { get; set; }

		/// <summary>
		/// Offers the same five item selector types as the Stroop stage, in the same order.
		/// </summary>
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector), typeof(RandomWithReplacementItemSelector),
			typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector))]
		public IItemSelector Algorithm { get; set; }

		[AppendSelection(typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint))]
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }
	}
}
