using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// A generic congruency stage: the congruency tasks on their default settings.
	/// </summary>
	[PropertyChoiceTitle("EFMat Congruency Task", "EFMatCongruencyTask")]
	[PropertyChoiceInfo("EFMat Congruency Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "EFMat Congruency Task")]
	public class EFMatCongruencyTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "EFMat Congruency Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;
	}
}
