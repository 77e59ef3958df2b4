/*
 * Defines the editable, saved settings for a gaze-steadiness stage. Class attributes give each
 * field its display key, label, default, bounds and unit, and DisplayInputField binds a property
 * to a key. Flicker timing, fixation radii and a selectable blind-spot option are read by the
 * fixation-stability bootstrapper. The displayed name and list text both come from the stage
 * label.
 */
using BGC.Parameters;
using Serialization.Migration;
using UnityEngine;
using LightJson;

using Stimuli.Utilities;

namespace Stimuli
{
    // The numeric arguments are the default, minimum and maximum. Each field is bounded alone, so
    // a flicker minimum above its maximum, or a zero step size, is not rejected here.
    [PropertyChoiceTitle("XRPsys: Fixation Stability", "XRPsysFixationStability")]
    [PropertyChoiceInfo("XRPsys Fixation Stability")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Fixation Stability Task")]
    [IntFieldDisplay("InterTrialIntervalDurationMS", "Inter-trial Interval Duration", 750, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 200, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("ForceStimulusDurationMS", "Force Stimulus Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationMinimumMS", "Stimulus Flicker Duration Minimum", 3000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationMaximumMS", "Stimulus Flicker Duration Maximum", 5000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationStepSizeMS", "Stimulus Flicker Duration Step Size", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerOnDurationMS", "Stimulus Flicker On Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerOffDurationMS", "Stimulus Flicker Off Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("PostStimBlankMS", "Post-Stim Blank", 0, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, int.MaxValue, "ms")]
    [DoubleFieldDisplay("FixationRadius", "Fixation Radius (in visual angle)", 2, 0.0, double.MaxValue, "degrees")]
    [DoubleFieldDisplay("CentralFixationDeadzoneRadius", "Central Fixation Deadzone Radius (in visual angle)", 0, 0.0, double.MaxValue, "degrees")]
    public class XRPsysFixationStabilityTaskStageInfo : GeneralBatteryStageInfo
    {

        // The display key "InterTrialIntervalDurationMS" is bound to the property ITIDurationMS.
        [DisplayInputField("InterTrialIntervalDurationMS")]
        public int ITIDurationMS {get; set;}
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS {get; set;}
		[DisplayInputField("AttentionCueDurationMS")]
		public int AttentionCueDurationMS {get; set;}
        [DisplayInputField("ForceStimulusDurationMS")]
        public int ForceStimulusDurationMS {get; set;}
		// The defaults give a flicker span of 3000 to 5000 ms with a 500 ms step. All three values
		// go to the task config unchanged.
		[DisplayInputField("StimulusFlickerDurationMinimumMS")]
		public int StimulusFlickerDurationMinimumMS {get; set;}
        [DisplayInputField("StimulusFlickerDurationMaximumMS")]
        public int StimulusFlickerDurationMaximumMS {get; set;}
        [DisplayInputField("StimulusFlickerDurationStepSizeMS")]
        public int StimulusFlickerDurationStepSizeMS {get; set;}
        // The on and off phases both default to 500 ms.
        [DisplayInputField("StimulusFlickerOnDurationMS")]
        public int StimulusFlickerOnDurationMS {get; set;}
        [DisplayInputField("StimulusFlickerOffDurationMS")]
        public int StimulusFlickerOffDurationMS {get; set;}
		[DisplayInputField("PostStimBlankMS")]
		public int PostStimBlankMS { get; set; }
		// Shown under the key "FeedbackDuration" but stored as FeedbackDurationMS. Unlike the
		// contrast stage, it goes into the task config, not the shared context.
		[DisplayInputField("FeedbackDuration")]
		public int FeedbackDurationMS {get; set;}

        // Offers either no blind spot or the simulated blind-spot settings. The chosen object is
        // handed to the task config.
        [AppendSelection(typeof(XRPsysNoScotomaProperties), typeof(XRPSysScotomaProperties))]
        [PropertyGroupTitle("Scotoma Properties")]
        public IXRPsysScotomaProperties ScotomaProperties { get; set; }
        
		// Both radii are in degrees of visual angle, with defaults of 2 and 0. The bootstrapper
		// converts them to float.
		[DisplayInputField("FixationRadius")]
		public double FixationRadius {get; set;}
        [DisplayInputField("CentralFixationDeadzoneRadius")]
        public double CentralFixationDeadzoneRadius {get; set;}

        // The list entry and the name both show StageLabel, whose default is "Fixation Stability
        // Task".
        public override string DisplayStageTypeText { get { return $"XRPsys Fixation Stability Task"; } }

        public override string DisplayText {
            get {
                return StageLabel;
            }
        }
        public override string DisplayName { get { return StageLabel; } }
    }

}
