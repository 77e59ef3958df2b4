/*
 * Settings for the listening stage of the music task set: a stage label, a continue-button label,
 * and two lookups that return the track manifest and trial definitions as JSON. Each lookup
 * prefers data downloaded from the stage's configured URL and otherwise parses a bundled default
 * resource, so a stage with no URLs set still has tracks and trials.
 */
using UnityEngine;

using BGC.Parameters;
using BGC.Audio;

using NewMuri.Core;

using LightJson;

namespace Stimuli
{
    [PropertyChoiceTitle("SOM Listening Task", "SOMListeningTask")]
    [PropertyChoiceInfo("SOM Listening Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "SOM Listening Task")]
    [StringFieldDisplay("ContinueButtonLabel", "Continue Button Label", "Continue")]
    public class SOMListeningTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText { get { return "SOM Listening Task"; } }
        public override string DisplayText { get { return StageLabel; } }
        public override string DisplayName { get { return StageLabel; } }

        [DisplayInputField("ContinueButtonLabel")]
        public string ContinueButtonLabel { get; set; }


        /// <summary>
        /// A URL with any non-whitespace character selects the downloaded manifest. A null, empty
        /// or blank URL falls back to the bundled tracks file, which is parsed again on every call.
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
                // Same fallback rule as the tracks lookup, but the default trial list here is the
                // listening file rather than a task-specific one.
                return JsonValue.Parse(UnityEngine.Resources.Load<TextAsset>("SOM/DefaultTaskJsons/listening_trials").text);
            }
        }
    }
}
