using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the multi-feature task's stage, which SelneZoTaskModePanel runs on its own: the
	/// assessment over the trial file's items, or those of its fixed list, or the same as the task
	/// only. Times are in seconds.
	/// </summary>
	[PropertyChoiceTitle("Multi Task", "SelneZoTask")]
	[PropertyChoiceInfo("Multi Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "SelneZoTask")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	public class SelneZoTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "Multi Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("Trials")] public string Trials { get; set; }
	}
}
