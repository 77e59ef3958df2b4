/*
 * Settings for the match-to-sample stage: how long a response may take, feedback time, whether a
 * response may come before the sounds end and how quickly they then fade, and the text and order
 * of the same and different buttons. It also has JSON lookups for tracks and trials. These lookups
 * prefer downloaded data when a URL is configured and otherwise parse bundled defaults. The
 * bootstrapper copies all of these into the task config.
 */
using UnityEngine;

using BGC.Parameters;
using BGC.Audio;

using NewMuri.Core;

using LightJson;

namespace Stimuli
{
    /// <summary>
    /// Class-level defaults, matched to properties by key: a 15.0 s timeout, 1.0 s of feedback,
    /// early responses allowed with a 1.0 s fade, the button labels Same and Different, and no
    /// swap.
    /// </summary>
    [PropertyChoiceTitle("SOM Match To Sample Task", "SOMMatchToSampleTask")]
    [PropertyChoiceInfo("SOM Match To Sample Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "SOM Match To Sample Task")]
    [DoubleFieldDisplay("ResponseTimeoutDuration", "Response Timeout", 15.0, unitLabel: "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.0, unitLabel: "s")]
    [BoolDisplay("AllowEarlyResponses", "Allow Early Responses", true)]
    [DoubleFieldDisplay("EarlyResponsesFadeOutDuration", "Fade Out Duration If Responded Early", 1.0, unitLabel: "s")]
    [StringFieldDisplay("SameButtonLabel", "Same Button Label", "Same")]
    [StringFieldDisplay("DifferentButtonLabel", "Different Button Label", "Different")]
    [BoolDisplay("SwapButtons", "Swap Same and Different Buttons", false)]
    public class SMETTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText { get { return "SOM Match To Sample Task"; } }
        public override string DisplayText { get { return StageLabel; } }
        public override string DisplayName { get { return StageLabel; } }

        [DisplayInputField("ResponseTimeoutDuration")]
        public double ResponseTimeoutDuration { get; set; }

        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }

        [DisplayInputField("AllowEarlyResponses")]
        public bool AllowEarlyResponses { get; set; }

        [DisplayInputField("EarlyResponsesFadeOutDuration")]
        public double EarlyResponsesFadeOutDuration { get; set; }

        [DisplayInputField("SameButtonLabel")]
        public string SameButtonLabel { get; set; }

        [DisplayInputField("DifferentButtonLabel")]
        public string DifferentButtonLabel { get; set; }

        /// <summary>
        /// The swap flag and the two labels are separate settings, so swapping changes button
        /// placement, not which label belongs to which answer.
        /// </summary>
        [DisplayInputField("SwapButtons")]
        public bool SwapButtons { get; set; }


        public JsonValue GetTracksJsonOrLoadDefault()
        {
            // Any non-whitespace URL selects the downloaded manifest. Otherwise the shared default
            // tracks file is parsed on each call.
            if (!string.IsNullOrWhiteSpace(this.TracksManifest.URL))
            {
                return this.TracksManifest.ProcessedData;
            }
            else
            {
                return JsonValue.Parse(UnityEngine.Resources.Load<TextAsset>("SOM/DefaultTaskJsons/tracks").text);
            }
        }

        public JsonValue GetTrialsJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(this.TrialDefinitions.URL))
            {
                return this.TrialDefinitions.ProcessedData;
            }
            else
            {
                // The default trials are specific to this task, while the tracks default is shared
                // with the other SOM stages.
                return JsonValue.Parse(UnityEngine.Resources.Load<TextAsset>("SOM/DefaultTaskJsons/smet_trials").text);
            }
        }
    }

}
