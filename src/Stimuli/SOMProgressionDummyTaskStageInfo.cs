/*
 * Stage settings for the SOM progression placeholder, which carries only a label and SOM game
 * properties. Because it implements IGamifiedTaskStageInfo, the bootstrapper can hand it to the
 * game scene manager, and it always requests VSync.
 */
using BGC.Parameters;
using SOM.Game;

using NewMuri.Core;

namespace Stimuli
{
    [PropertyGroupTitle("SOM Progression Dummy Task Stage", "SOMProgressionDummyTaskStage")]
    [PropertyChoiceTitle("SOM Progression Dummy Task Stage", "")]
    [PropertyChoiceInfo("A dummy stage for SOM progression to use while waiting for menu selection" )]
    [StringFieldDisplay("StageLabel", "Stage Label", "Progression Sub Battery")]
    public class SOMProgressionDummyTaskStageInfo : GeneralBatteryStageInfo, IGamifiedTaskStageInfo
    {
        /// <summary>
        /// Starts as a new instance, so GamifiedProperties is not null unless null is assigned
        /// later.
        /// </summary>
        public SOMGameProperties SOMGameProperties { get; set; } = new SOMGameProperties();

        public override string DisplayStageTypeText { get { return "SOM Progression Dummy Task Stage"; } }

        /// <summary>
        /// A null label is shown as an empty string.
        /// </summary>
        public override string DisplayText { get { return StageLabel != null ? StageLabel : ""; } }

        public override string DisplayName { get { return StageLabel; } }

        public IGamifiedPropertyGroup GamifiedProperties { get { return SOMGameProperties; } }

        public override bool IsVSyncRequired()
        {
            return true;
        }
    }
}
