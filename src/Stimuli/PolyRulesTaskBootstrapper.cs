/*
 * Builds a PolyRules task configuration from the stage's settings, creates the controller with it,
 * and saves outputs when the task ends. CreateTaskConfig copies timing, swap, scoring, input,
 * termination and session-timer values across and stores the result in taskConfig for subclasses.
 * When the task finishes, the stage writes its outputs to the script context and the timed-session
 * flags are logged.
 */
using BGC.Modes.GameModeSystem;
using BGC.MonoBehaviours;
using BGC.Parameters;
using BGC.Scripting;
using BGC.Scripting.Info;
using BGC.Tasks;
using LightJson;
using PolyRulesGoNoGo.Shared;
using TaskPattern;
using UnityEngine;

namespace Stimuli {
	public class PolyRulesTaskBootstrapper : GeneralTaskBootstrapper {
		/// <summary>
		/// CreateTaskConfig sets this as a side effect. Subclasses read it after the controller is
		/// created.
		/// </summary>
		protected PolyRules.PolyRulesTaskConfig taskConfig;
		/// <summary>
		/// This is a plain C# cast, so it throws if stageInfo is not a PolyRulesTaskStageInfo.
		/// </summary>
		protected PolyRulesTaskStageInfo prStageInfo => (PolyRulesTaskStageInfo) stageInfo;

		protected PolyRules.PolyRulesTaskConfig CreateTaskConfig() {
			// The override stays JsonValue.Null unless the URL has non-whitespace text. A URL of "
			// " counts as empty.
			JsonValue dataOverride = JsonValue.Null;
			if (!string.IsNullOrWhiteSpace(prStageInfo.TrialDataOverride.URL)) {
				dataOverride = prStageInfo.TrialDataOverride.ProcessedData;
			}

			// Timing values are narrowed from double to float. Both trialTimeoutTime and cueTime
			// take TimeOutDuration, so a 15 s timeout gives 15f for each.
			taskConfig = new PolyRules.PolyRulesTaskConfig {
				TimingConfig = new PolyRules.PolyRulesTaskTimingConfig {
					trialTimeoutTime = (float) prStageInfo.TimeOutDuration,
					cueTime = (float) prStageInfo.TimeOutDuration,
					stimDisplayTime = (float) prStageInfo.StimulusDisplayTime
				},
				BuilderConfig = new PolyRules.PolyRulesTaskBuilderConfig(prStageInfo, assessmentInfo, scriptContext),
				DatasetId = prStageInfo.DatasetId,
				DatasetSourceAssetSet = ((PolyRules.PolyRulesTaskControllerViewElements) viewElements).dataSourceAsset,
				DatasetSourceJsonOverride = dataOverride,
				TrialGenerationProps = prStageInfo.TrialGeneration,
				InputMethod = prStageInfo.InputMethod,
				TerminationRules = prStageInfo.TerminationRules,
				MinTrialsBetweenSwaps = prStageInfo.MinTrialsBetweenSwaps,
				MaxTrialsBetweenSwaps = prStageInfo.MaxTrialsBetweenSwaps,
				SwapDuration = prStageInfo.SwapDuration,
				SwapCurveRadius = prStageInfo.SwapCurvature,
				AccuracyScoringAlpha = prStageInfo.AccuracyScoringAlpha,
				SessionTimedTaskProperties = prStageInfo.SessionTimedTaskProperties,
				ShowSessionDebugInfo = prStageInfo.ShowSessionDebug,
				UseTutorial = prStageInfo.TutorialMode
			};

			return taskConfig;
		}

		protected override ITaskController CreateController() {
			// Each call rebuilds the configuration and overwrites taskConfig with the new object.
			return new PolyRules.PolyRulesTaskController().Configure(
				new PolyRules.PolyRulesTaskControllerConfig {
					viewElements = (PolyRules.PolyRulesTaskControllerViewElements) viewElements,
					taskConfig = CreateTaskConfig()
				}
			);
		}
		
		protected override void OnTaskFinished() {
			SaveOutputs();
		}

		private void SaveOutputs() {
			// The outputs are written to the script context first. The log then reports the
			// timed-session repeat and continue flags.
			prStageInfo.PopulateScriptContextOutputs(scriptContext);
			Debug.Log($"PolyRules timed session: repeat={prStageInfo.SessionTimedTaskProperties.ShouldRepeat} continue={prStageInfo.SessionTimedTaskProperties.ShouldContinueSession}");
		}
	}
}
