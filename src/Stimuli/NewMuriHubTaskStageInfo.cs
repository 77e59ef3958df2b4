using BGC.Parameters;

namespace Stimuli {
    // Settings for one stage of the new MURI hub task, the hub task on NewMuri.Core. It takes the
    // hub stage's fields as they are; only its type in the battery file differs.
    [PropertyChoiceTitle("New MURI Hub Task", "NewMuriHubTask")]
    [PropertyChoiceInfo("New MURI Hub Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New MURI Hub Task")]
    public class NewMuriHubTaskStageInfo : MuriHubTaskStageInfo {
        public override string DisplayStageTypeText => "New MURI Hub Task";
    }
}
