/*
 * Declares the Recollect Span gamified stage type for the property editor. It reuses the
 * RecollectSpan stage settings and adds a gamified property group chosen from
 * RecollectSpanGameProperties. Both the display text and the name come from StageLabel, and the
 * stage requires VSync.
 */
using System;
using BGC.Parameters;
using RecollectGamifiedTask;
using RecollectSpan;
using TaskCore;
using UnityEngine;
using UnityEngine.UI;

namespace Stimuli
{
    [PropertyChoiceTitle("Recollect Span Gamified Task", "RecollectSpanGamifiedTask", default(ChoiceRenderingModifier)),
     PropertyChoiceInfo("Recollect Span Gamified Task"),
     StringFieldDisplay("StageLabel", "Stage Label", "Recollect Span Gamified Task")]
    public class RecollectSpanGamifiedTaskStageInfo : RecollectSpanTaskStageInfo, IGamifiedTaskStageInfo
    {
        public override string DisplayStageTypeText => "Recollect Span Gamified Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        
        [PropertyGroupTitle("Span Game Properties", ""),
         AppendSelection(typeof(RecollectSpanGameProperties))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
        public override bool IsVSyncRequired() => true;
    }
}
