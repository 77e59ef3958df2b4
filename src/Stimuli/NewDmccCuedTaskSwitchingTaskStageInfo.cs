using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Info for the New DMCC Cued Task Switching Task stage, the cued task switching on
	/// NewMuri.Core, whose trials run as step sequences. It holds the old stage's fields.
	/// </summary>
	[PropertyChoiceTitle("New DMCC Cued Task Switching Task", "NewDmccCuedTaskSwitchingTask")]
	[PropertyChoiceInfo("New DMCC Cued Task Switching Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "New DMCC Cued Task Switching Task")]
	public class NewDmccCuedTaskSwitchingTaskStageInfo : DmccCuedTaskSwitchingTaskStageInfo
	{
		public override string DisplayStageTypeText => "New DMCC Cued Task Switching Task";
	}
}
