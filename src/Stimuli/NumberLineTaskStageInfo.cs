using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// The standalone number line stage: number cards dragged onto a line, run by the number line
	/// engine of its scene, which holds the stage's settings.
	/// </summary>
	[PropertyChoiceTitle("Number Line Task", "NumberLineTask")]
	[PropertyChoiceInfo("Number Line Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Number Line Task")]
	public class NumberLineTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "Number Line Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;
	}
}
