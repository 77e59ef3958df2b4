using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// A generic comparison stage: the comparison tasks on their default settings.
	/// </summary>
	[PropertyChoiceTitle("EFMat Comparison Task", "EFMatComparisonTask")]
	[PropertyChoiceInfo("EFMat Comparison Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Comparison Task")]
	public class EFMatComparisonTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Comparison Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;
	}
}
