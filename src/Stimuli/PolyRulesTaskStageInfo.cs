/*
 * Holds the settings for the PolyRules Task stage and shows them in the editor through attributes.
 * The class-level attributes declare keys, labels, defaults and ranges. Properties bind to them
 * through DisplayInputField keys, and polymorphic settings are picked from the types in their
 * AppendSelection attributes. PolyRulesTaskBootstrapper reads these properties to build the task
 * configuration. GetInputMethodChoices supplies the entries for the input-method dropdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Modes.GameModeSystem;
using BGC.Parameters;
using BGC.Scripting;
using BGC.Scripting.Info;
using BGC.Sessions.Data;
using BGC.Tasks;
using BGC.Tasks.ITI;
using Downloadable;
using PolyRules;
using PolyRulesGoNoGo;
using PolyRulesGoNoGo.Shared;
using UnityEngine;

namespace Stimuli {
	/// <summary>
	/// The dropdown names GetInputMethodChoices as a string, so that method's name and this string
	/// must stay the same. AccuracyScoringAlpha is bounded only by double.MinValue and
	/// double.MaxValue, so any finite value is accepted.
	/// </summary>
	[PropertyChoiceTitle("PolyRules Task", "PolyRulesTask", ChoiceRenderingModifier.None)]
	[PropertyChoiceInfo("PolyRules Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "PolyRules Task")]
	[StringFieldDisplay("DatasetId", "Dataset ID", "default")]
	[IntFieldDisplay("NumTrials", "Number of Trials", 20, 1)]
	[BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[IntFieldDisplay("TimeOutDuration", "Trial Time Out", 15, 0, Int32.MaxValue, "s")]
	[DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 15.0, 0.0, Double.MaxValue, "s")]
	[IntFieldDisplay("MinTrialsBetweenSwaps", "Min # Trials Between Swaps", 2, 1)]
	[IntFieldDisplay("MaxTrialsBetweenSwaps", "Max # Trials Between Swaps", 4, 1)]
	[DoubleFieldDisplay("SwapDuration", "Swap Animation Duration", 0.5)]
	[DoubleFieldDisplay("SwapCurvature", "Swap Animation Curvature", 0.3)]
	[EnumDropdownDisplay("PolyRulesInputMethod", "Input Method", 0, "GetInputMethodChoices")]
	[DoubleFieldDisplay("AccuracyScoringAlpha", "Accuracy Scoring: Alpha", 0.806566531629, double.MinValue, double.MaxValue)]
	[BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
	public class PolyRulesTaskStageInfo : GeneralBatteryStageInfo {
		public override string DisplayStageTypeText => "PolyRules Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// The bootstrapper uses this file's processed data only when its URL is not blank.
		/// Otherwise the dataset comes from the view's asset set.
		/// </summary>
		[DisplayPropertyGroupInline("TrialDataUrl", "Trial Data JSON (for testing only)")]
		public DownloadableJsonFile TrialDataOverride { get; set; }

		[DisplayInputField("DatasetId")]
		public string DatasetId { get; set; }

		/// <summary>
		/// Fixed or random generation is offered. The choice is passed to the configuration as
		/// TrialGenerationProps.
		/// </summary>
		[PropertyGroupTitle("Trial Generation", "")]
		[AppendSelection(typeof(FixedTrialGenerationProperties))]
		[AppendSelection(typeof(RandomTrialGenerationProperties))]
		public ITrialGenerationProperties TrialGeneration { get; set; }

		[DisplayInputField("TutorialMode")]
		public bool TutorialMode { get; set; }

		/// <summary>
		/// The bootstrapper uses this value as both the trial timeout and the cue time, after
		/// casting it to float.
		/// </summary>
		[DisplayInputField("TimeOutDuration")]
		public double TimeOutDuration { get; set; }

		[DisplayInputField("StimulusDisplayTime")]
		public double StimulusDisplayTime { get; set; }

		[DisplayInputField("PolyRulesInputMethod")]
		public PolyRulesInputMethod InputMethod { get; set; }

		/// <summary>
		/// This defaults to 2 and the maximum below to 4, both with a floor of 1. They are copied
		/// into the configuration without being checked against each other.
		/// </summary>
		[DisplayInputField("MinTrialsBetweenSwaps")]
		public int MinTrialsBetweenSwaps { get; set; }

		[DisplayInputField("MaxTrialsBetweenSwaps")]
		public int MaxTrialsBetweenSwaps { get; set; }

		[DisplayInputField("SwapDuration")]
		public double SwapDuration { get; set; }

		[DisplayInputField("SwapCurvature")]
		public double SwapCurvature { get; set; }

		[DisplayInputField("AccuracyScoringAlpha")]
		public double AccuracyScoringAlpha { get; set; }

		/// <summary>
		/// Default or custom termination rules are offered, and the choice is passed straight into
		/// the configuration.
		/// </summary>
		[PropertyGroupTitle("Termination Rules", "")]
		[AppendSelection(typeof(DefaultTerminationRules))]
		[AppendSelection(typeof(CustomTerminationRules))]
		public ITerminationRules TerminationRules { get; set; }

		/// <summary>
		/// The bootstrapper logs this value's ShouldRepeat and ShouldContinueSession after the task
		/// finishes.
		/// </summary>
		[PropertyGroupTitle("Session Timer Properties", "")]
		[AppendSelection(typeof(CoreSessionTimer.NullSessionTimedTaskProperties))]
		[AppendSelection(typeof(CoreSessionTimer.GeneralSessionTimedTaskProperties))]
		public CoreSessionTimer.ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }

		/// <summary>
		/// This is copied into the configuration as ShowSessionDebugInfo.
		/// </summary>
		[DisplayInputField("ShowSessionDebug")]
		public bool ShowSessionDebug { get; set; }

		/// <summary>
		/// Each enum value becomes a pair of its int value and its name, in the order
		/// Enum.GetValues returns them, which is ascending by value. The dropdown's default index
		/// is 0.
		/// </summary>
		public static List<ValueNamePair> GetInputMethodChoices() {
			return Enum.GetValues(typeof(PolyRulesInputMethod)).Cast<PolyRulesInputMethod>()
				.Select(x => new ValueNamePair((int) x, x.ToString())).ToList();
		}
	}
}
