using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// The standalone magnitude comparison stage, with the EFMat magnitude stage's fields.
	/// </summary>
	[PropertyChoiceTitle("Magnitude Comparison Task", "MagnitudeComparisonTask")]
	[PropertyChoiceInfo("Magnitude Comparison Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Magnitude Comparison Task")]
	public class MagnitudeComparisonTaskStageInfo : EFMatMagnitudeTaskStageInfo
	{
		public override string DisplayStageTypeText => "Magnitude Comparison Task";
	}
}
