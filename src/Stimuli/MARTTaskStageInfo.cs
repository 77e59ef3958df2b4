/*
 * Settings for the music attention response stage: feedback time, whether a single tap may end a
 * trial early, and how long the sound fades when it does. It also provides JSON lookups for the
 * track manifest and trial definitions. The task bootstrapper reads these settings to build timing
 * and trial config, and each lookup falls back to a bundled default when no URL is configured.
 */
using System;

using UnityEngine;

using BGC.Parameters;
using BGC.Audio;

using NewMuri.Core;

using LightJson;

namespace Stimuli
{
    /// <summary>
    /// Each class-level display attribute gives the editor label and default for the property with
    /// the same key: 1.0 s of feedback, early ending on, and a 1.0 s fade.
    /// </summary>
    [PropertyChoiceTitle("Music Attention Response Task", "MusicAttentionResponseTask")]
    [PropertyChoiceInfo("Music Attention Response Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Music Attention Response Task")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.0, unitLabel: "s")]
    [BoolDisplay("EndTrialEarlyForSingleTap", "Allow Ending Trial Early For Single Tap", true)]
    [DoubleFieldDisplay("EndTrialEarlyFadeOutDuration", "Fade Out Duration If Ending Trial Early", 1.0, unitLabel: "s")]
    public class MARTTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText { get { return "Music Attention Response Task"; } }
        public override string DisplayText { get { return StageLabel; } }
        public override string DisplayName { get { return StageLabel; } }

        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }

        [DisplayInputField("EndTrialEarlyForSingleTap")]
        public bool EndTrialEarlyForSingleTap { get; set; }

        [DisplayInputField("EndTrialEarlyFadeOutDuration")]
        public double EndTrialEarlyFadeOutDuration { get; set; }


        /// <summary>
        /// A blank or null manifest URL selects the bundled tracks file, the same default that the
        /// other SOM stages use.
        /// </summary>
        public JsonValue GetTracksJsonOrLoadDefault()
        {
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
                // The default resource must exist at this path. Resources.Load returns null when
                // it does not, and reading its text then throws.
                return JsonValue.Parse(UnityEngine.Resources.Load<TextAsset>("SOM/DefaultTaskJsons/mart_trials").text);
            }
        }
    }

}
