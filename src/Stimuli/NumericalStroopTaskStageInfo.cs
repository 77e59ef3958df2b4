using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// The standalone numerical Stroop stage, with the EFMat Stroop stage's fields.
	/// </summary>
	[PropertyChoiceTitle("Numerical Stroop Task", "NumericalStroopTask")]
	[PropertyChoiceInfo("Numerical Stroop Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Numerical Stroop Task")]
	public class NumericalStroopTaskStageInfo : EFMatStroopTaskStageInfo
	{
		public override string DisplayStageTypeText => "Numerical Stroop Task";
	}
}
