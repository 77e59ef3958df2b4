/*
 * Declares the settings of one New DMCC Stroop stage as editable fields. Each display attribute on
 * the class gives a field's label, default and range, and the property whose DisplayInputField
 * carries the same key holds the value. Besides the flags, durations and trial lists, two
 * properties are picked from fixed sets of types: one for how trial items are drawn and one for a
 * time constraint. The trial file is a downloadable group shown inline.
 */
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
	/// <summary>
	/// Info for the New DMCC Stroop Task stage, the DMCC Stroop on NewMuri.Core: the old stage's
	/// fields, with the trial file a downloadable. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("New DMCC Stroop Task", "NewDmccStroopTask")]
	[PropertyChoiceInfo("New DMCC Stroop Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "New DMCC Stroop Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "EnableTutorial", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplay("UseLinearLayout", "Use Linear Layout", false)]
	[BoolDisplay("ShowKeyLabels", "Show Key Labels", false)]
	[DoubleFieldDisplay("StimulusDuration", "Stimulus Duration", 0.5f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.25f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("BlankDuration", "Blank Duration", 0.0f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10.0f, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
	[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
	[IntFieldDisplay("TrialCount", "Trial Count", 0, int.MinValue, int.MaxValue, "")]
	public class NewDmccStroopTaskStageInfo : GeneralBatteryStageInfo
	{
		/// <summary>
		/// The display text and name both follow StageLabel, whose default matches the type text.
		/// </summary>
		public override string DisplayStageTypeText => "New DMCC Stroop Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayPropertyGroupInline(nameof(TrialJsonFile), "Trial JSON File")]
		public DownloadableJsonFile TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		/// <summary>
		/// Both layout flags default to off.
		/// </summary>
		[DisplayInputField("UseLinearLayout")] public bool UseLinearLayout { get; set; }
		[DisplayInputField("ShowKeyLabels")] public bool ShowKeyLabels { get; set; }
		/// <summary>
		/// The four duration defaults are float literals (0.5f, 0.25f, 0.0f and 10.0f). Each is
		/// exactly representable, so the stored doubles are exactly 0.5, 0.25, 0 and 10 s.
		/// </summary>
		[DisplayInputField("StimulusDuration")] public double StimulusDuration { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("BlankDuration")] public double BlankDuration { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		/// <summary>
		/// Off by default. TrialCount beside it defaults to 0, and its field accepts any int,
		/// negatives included, because its range starts at int.MinValue.
		/// </summary>
		[DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
		[DisplayInputField("TrialCount")] public int TrialCount { get; set; }

		/// <summary>
		/// Named Algorithm but typed as an IItemSelector. It is picked from the five item selector
		/// types listed here, and it is not a difficulty algorithm.
		/// </summary>
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector), typeof(RandomWithReplacementItemSelector),
			typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector))]
		public IItemSelector Algorithm { get; set; }

		/// <summary>
		/// Holds either an AlgorithmNoTimeConstraint or an AlgorithmMaxTimeConstraint, typed as
		/// IAlgorithimTimeConstraints.
		/// </summary>
		[AppendSelection(typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint))]
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }
	}
}
