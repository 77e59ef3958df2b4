using BGC.Parameters;

namespace Stimuli {
    // Settings for one stage of the new DMCC Sternberg task, the Sternberg task on NewMuri.Core. It
    // takes the Sternberg stage's fields as they are; only its type in the battery file differs.
    [PropertyChoiceTitle("New DMCC Sternberg Task", "NewDmccSternbergTask")]
    [PropertyChoiceInfo("New DMCC Sternberg Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New DMCC Sternberg Task")]
    public class NewDmccSternbergTaskStageInfo : DmccSternbergTaskStageInfo {
        public override string DisplayStageTypeText => "New DMCC Sternberg Task";
    }
}
