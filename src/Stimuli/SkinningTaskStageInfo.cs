/*
 * Declares the editable settings of a skinning task stage: its label, a feedback duration and a
 * group of feedback settings.
 */
using BGC.Parameters;
using NewMuri;

namespace Stimuli
{
    /// <summary>
    /// The type label and StageLabel both default to Skinning Task. FeedbackDuration defaults to
    /// 1.5 s and is bounded below at 0.
    /// </summary>
    [PropertyChoiceInfo("Skinning Task")]
    [PropertyChoiceTitle("Skinning Task", "SkinningTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Skinning Task")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.5, 0, double.MaxValue, "s")]
    public class SkinningTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Skinning Task";

        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Stored as double seconds. The bootstrapper converts it to float.
        /// </summary>
        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }
        
        /// <summary>
        /// Only one type, MuriFeedbackSettings, can be chosen, and it is shown under a Feedback
        /// Settings group title.
        /// </summary>
        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(
            typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }
    }
    
}
