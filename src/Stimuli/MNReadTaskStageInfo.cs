/*
 * Declares a reading task stage that the editor can configure. The class attributes register it as
 * a selectable stage type and declare its displayed fields with their defaults. The bound
 * properties hold the feedback time, the response timeout, the task data download, and the
 * tutorial and assessment flags. It adds no logic beyond reporting its labels.
 */
using System;
using AVfH.AVStims;
using AVfH.AVStims.Manipulators.ParameterManipulators.VRParameterManipulators;
using AVfH.AVStims.ModeLayout;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using Conditions;
using Downloadable;
using LeTai.Asset.TranslucentImage;
using NewMuri.Core;
using NewMuri.Scripting;
using Stimuli;
using TaskCore;
using TaskCore.Tasks;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Stimuli
{
    [PropertyChoiceTitle("MNRead Task", "MNReadTask", Descriptor = "MNRead Task")]
    [PropertyChoiceInfo("MNRead Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", DefaultValue = "MNRead Task")]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", DefaultValue = false)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", DefaultValue = false)]
    [StringFieldDisplay("TaskURL", "Task Data URL", "https://trello.com/c/2or548C9/353-ep095mnredpdf")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", DefaultValue = 2.0, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 1, Units = "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Time to Respond", DefaultValue = 600.0, MinValue = Double.MinValue, MaxValue = Double.MaxValue, Decimals = 0, Units = "s")]
    public class MNReadTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText
        {
            get { return "MNRead Task"; }
        }

        /// <summary>
        /// The list text and DisplayName both show the user-entered StageLabel, which defaults to
        /// "MNRead Task". DisplayStageTypeText stays fixed.
        /// </summary>
        public override string DisplayText
        {
            get { return StageLabel; }
        }

        public override string DisplayName => StageLabel;

        [DisplayInputField("FeedbackTime")]
        public double FeedbackTime { get; set; }

        [DisplayInputField("ResponseTimeoutTime")]
        public double ResponseTimeoutTime { get; set; }

        /// <summary>
        /// Shown inline under the label Task Data URL instead of as a separate property group.
        /// </summary>
        [DisplayPropertyGroupInline(DisplayName = "Task Data URL", TargetField = "TaskData")]
        public DownloadableFileRaw TaskData { get; set; }

        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }
        
        [DisplayInputField("EnableAssessment")]
        public bool EnableAssessment { get; set; }
    }
}
