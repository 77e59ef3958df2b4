/*
 * Describes a placeholder battery stage that is shown while a menu selection is pending. Its only
 * configurable field is StageLabel, whose default text comes from the StringFieldDisplay
 * attribute, and the stage always requires vertical sync.
 */
using ADHD.Behavioral;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using BGC.Parameters.Criteria;

namespace Stimuli
{
	[PropertyGroupTitle("ADHD Progression Dummy Task Stage", "AdhdProgressionDummyTaskStage")]
	[PropertyChoiceTitle("ADHD Progression Dummy Task Stage")]
	[PropertyChoiceInfo("A dummy stage for ADHD progression to use while waiting for menu selection")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Progression Sub Battery")]
	public class AdhdProgressionDummyTaskStageInfo : GeneralBatteryStageInfo
	{
		
		public override string DisplayStageTypeText => "ADHD Progression Dummy Task Stage";

		/// <summary>
		/// A null StageLabel yields an empty string here; the interpolated DisplayName below also
		/// turns null into an empty string.
		/// </summary>
		public override string DisplayText => StageLabel ?? "";
		public override string DisplayName => $"{StageLabel}";

		public override bool IsVSyncRequired() { return true; }
	}
}
