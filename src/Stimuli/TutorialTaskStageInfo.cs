/*
 * Stage settings for a task shown in the editor under the MOT Task title. It holds only the stage
 * label, which both display strings return.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Database stage info for tutorial task
    /// </summary>
    [PropertyChoiceTitle("MOT Task", "MotTask")]
    [PropertyChoiceInfo("MOT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "MOT Task")]

    public class TutorialTaskStageInfo : GeneralBatteryStageInfo
    {
        #region Variables

        /// <summary>
        /// Display stage type text
        /// </summary>
        public override string DisplayStageTypeText { get { return "MOT Task"; } }

        /// <summary>
        /// The label's default comes from the class attribute.
        /// </summary>
        public override string DisplayText { get { return StageLabel; } }
        public override string DisplayName { get { return StageLabel; } }

        #endregion
    }
}
