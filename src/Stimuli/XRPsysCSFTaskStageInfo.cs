/*
 * Defines the editable, saved settings for a contrast-sensitivity stage. Class attributes declare
 * each field's display key, label, default, lower and upper bound and unit, and DisplayInputField
 * links each property to one of those keys. Nested option groups cover the grid, the striped-patch
 * appearance, the difficulty algorithm and the contrast value source. The stage is at version 2,
 * and a migration method rewrites version-1 JSON so older saved stages keep loading.
 */
using System;
using BGC.Parameters;
using Serialization.Migration;
using UnityEngine;
using LightJson;

using Stimuli.Utilities;

namespace Stimuli{
    /// <summary>
    /// In each IntFieldDisplay the numbers are the default, minimum and maximum. No attribute ties
    /// one field to another, so a minimum inter-trial interval above the maximum is not rejected
    /// here.
    /// </summary>
    [PropertyChoiceTitle("XRPsys: CSF", "XRPsysCSF")]
    [PropertyChoiceInfo("XRPsys CSF")]
    [StageVersion(2)]
    [StringFieldDisplay("StageLabel", "Stage Label", "CSF Task")]
    [IntFieldDisplay("InterTrialIntervalMinimum", "Inter-trial Interval Minimum", 1000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("InterTrialIntervalMaximum", "Inter-trial Interval Maximum", 3000, 0, int.MaxValue, "ms")]
	// Customized Timing for each of the trial components
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("StimulusDurationMS", "Stimulus Duration", 200, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 500, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("PostFixationMS", "Post Fixation Time", 200, 0, int.MaxValue, "ms")]
	[IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, int.MaxValue, "ms")]
	[BoolDisplay("UseCorrectIncorrect", "Use Correct/Incorrect", true)]
	[BoolDisplay("StartAtPreviousThreshold", "Start New Frequency At Previous Threshold", false)]
    public class XRPsysCSFTaskStageInfo : GeneralBatteryStageInfo
    {

		/// <summary>
		/// Both inter-trial bounds are copied unchanged into the task config by the bootstrapper.
		/// </summary>
		[DisplayInputField("InterTrialIntervalMinimum")]
		public int InterTrialIntervalMinimumMS {get; set;}
		[DisplayInputField("InterTrialIntervalMaximum")]
		public int InterTrialIntervalMaximumMS {get; set;}
		[DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS {get; set;}
		[DisplayInputField("StimulusDurationMS")]
		public int StimulusDurationMS {get; set;}
		[DisplayInputField("AttentionCueDurationMS")]
		public int AttentionCueDurationMS {get; set;}
		/// <summary>
		/// Stored as PostFixationBlankMS but edited and saved under the key "PostFixationMS".
		/// </summary>
		[DisplayInputField("PostFixationMS")]
		public int PostFixationBlankMS {get; set;}
		[DisplayInputField("FeedbackDuration")]
		public int FeedbackDuration {get; set;}
		[DisplayInputField("UseCorrectIncorrect")]
		public bool UseCorrectIncorrect {get; set;}

		/// <summary>
		/// Only one grid option is offered, so it is always the default layout.
		/// </summary>
		[AppendSelection(typeof(GridPropertiesDefault))]
		public IGridPropertiesOption GridProperties { get; set; }

		[AppendSelection(typeof(GaborPropertiesDefault))]
		public IGaborPropertiesOption GaborProperties { get; set; }

		/// <summary>
		/// Each choice is a thin subclass in this namespace that only supplies the CSF defaults and
		/// bounds. The bootstrapper initializes the selected instance and hands it to
		/// ContrastValueSource.
		/// </summary>
		[AppendSelection(
            typeof(CSFSimpleStaircaseAlgorithm),
            typeof(CSFStandardProgressionAlgorithm),
            typeof(CSFStandardProgressionMaxErrorsAlgorithm),
            typeof(CSFBlockAccuracyAlgorithm),
            typeof(CSFLivesDifficultyAlgorithm),
            typeof(CSFOnlineWeightedAccuracyAlgorithm),
            typeof(CSFRecencyWeightedAccuracyAlgorithm),
            typeof(CSFFixedTrialsAlgorithm),
            typeof(CSFFixedDifficultyAlgorithm)
        )]
		public Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

		[DisplayInputField("StartAtPreviousThreshold")]
		public bool StartAtPreviousThreshold {get; set;}

        /// <summary>
        /// The bootstrapper attaches the selected algorithm to this source before initializing it.
        /// </summary>
        [PropertyGroupTitle("Contrast")]
		[Algorithm.ValueSource.ValueSourceSelection]
		public Algorithm.ValueSource.IValueSource ContrastValueSource { get; set; }

        public override string DisplayStageTypeText { get { return $"XRPsys CSF Task"; } }

        /// <summary>
        /// The list entry and the name both show the user-edited StageLabel, whose default is "CSF
        /// Task".
        /// </summary>
        public override string DisplayText {
            get {
                return StageLabel;
            }
        }
        public override string DisplayName { get { return StageLabel; } }

		/// <summary>
		/// Runs for stages saved before version 2. It moves the old flat orientation and
		/// temporal-frequency fields into a new "Gabor Mode" group, with "Static" passed as the
		/// fallback mode.
		/// </summary>
		[StageMigration(2)]
        private static void MigrateV1ToV2_GaborModeToPropertyGroup(JsonObject stage)
        {
			// With no Gabor group, or a non-object value in its place, there is nothing to
			// migrate.
			if (!stage.ContainsKey("Gabor Properties") || !stage["Gabor Properties"].IsJsonObject)
			{
				return;
			}

			JsonObject gaborProperties = stage["Gabor Properties"].AsJsonObject;

            // The group already exists, so the stage is treated as migrated and running again has
            // no effect.
            if (gaborProperties.ContainsKey("Gabor Mode"))
            {
                return;
            }

			// The old orientation is scaled by 180 to give degrees; for example, 0.25 becomes
			// 45.0. A missing orientation gives 0, and a missing temporal frequency gives 10.0.
			double tiltDegrees = StageMigrationRecipes.GetNumberOrDefault(gaborProperties, "StimOrientation", 0.0) * 180.0;
			double temporalFrequency = StageMigrationRecipes.GetNumberOrDefault(gaborProperties, "TemporalFrequency", 10.0);

			// The old values are read before they are removed, so nothing is lost.
			StageMigrationRecipes.RemoveField(gaborProperties, "StimOrientation");
			StageMigrationRecipes.RemoveField(gaborProperties, "TemporalFrequency");

			JsonObject gaborMode =
				StageMigrationRecipes.ReplaceEnumStringWithPropertyGroup(gaborProperties, "GaborMode", "Gabor Mode", "Static");

			// Flickering keeps both values, with the angle stored as TiltDegrees. Drifting keeps
			// both, with the angle stored as OrientationDegrees. Any other type keeps only the
			// angle, and the temporal frequency is dropped.
			switch (gaborMode["Type"].AsString) 
			{
				case "Flickering":
					gaborMode["TiltDegrees"] = tiltDegrees;
					gaborMode["TemporalFrequency"] = temporalFrequency;
				break;
				case "Drifting":
					gaborMode["OrientationDegrees"] = tiltDegrees;
					gaborMode["TemporalFrequency"] = temporalFrequency;
				break;
				default:
					// GaborModeStatic
					gaborMode["TiltDegrees"] = tiltDegrees;
				break;
			}
        }
    }
}
