/*
 * Declares the Recollect NBack gamified stage type for the property editor. It reuses the
 * CoreNBack stage settings, adds a gamified property group chosen from
 * RecollectNBackGameProperties, shows StageLabel as its display text and name, and requires VSync.
 */
using System;
using BGC.Parameters;
using CoreNBack;
using Downloadable;
using RecollectGamifiedTask;
using TaskCore;

namespace Stimuli
{
    [PropertyChoiceTitle("Recollect NBack Gamified Task", "RecollectNBackGamifiedTask", default(ChoiceRenderingModifier)),
     PropertyChoiceInfo("Recollect NBack Gamified Task"),
     StringFieldDisplay("StageLabel", "Stage Label", "Recollect NBack Gamified Task")]
    public class RecollectNBackGamifiedTaskStageInfo : CoreNBackTaskStageInfo, IGamifiedTaskStageInfo
    {
        public override string DisplayStageTypeText => "Recollect NBack Gamified Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        /// <summary>
        /// A new Guid is built from the same constant on each read, so the id compares equal across
        /// calls and instances.
        /// </summary>
        public override Guid TaskId => new Guid("8037e486-b343-46e1-afb1-60c73964e9bb");

        [PropertyGroupTitle("NBack Game Properties", ""),
         AppendSelection(typeof(RecollectNBackGameProperties))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
        public override bool IsVSyncRequired() => true;
    }
}
