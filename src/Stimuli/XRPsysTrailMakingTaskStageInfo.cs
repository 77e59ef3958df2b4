using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The VR trail making stage, whose only setting is its label.
    /// </summary>
    [PropertyChoiceTitle("XRPsys: Trail Making", "XRPsysTrailMaking")]
    [PropertyChoiceInfo("XRPsys Trail Making Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Trail Making Task")]
    public class XRPsysTrailMakingTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "XRPsys Trail Making Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
