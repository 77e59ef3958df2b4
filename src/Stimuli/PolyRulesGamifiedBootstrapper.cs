/*
 * Runs PolyRules with the gamified controller and passes the start and abort of the task to
 * GameSceneManager instead of the base flow. CreateController builds the configuration through the
 * inherited CreateTaskConfig, which also stores it in taskConfig. StartController reads that
 * stored field, so the controller must be created before the task starts.
 */
using System;
using BGC.Modes.GameModeSystem;
using BGC.Scripting;
using BGC.Scripting.Info;
using BGC.Users;
using PolyRules;
using PolyRulesGamified;
using TaskPattern;

namespace Stimuli {
	public class PolyRulesGamifiedBootstrapper : PolyRulesTaskBootstrapper {
		protected override ITaskController CreateController() {
			return new PolyRulesGamifiedTaskController().Configure(new PolyRulesGamifiedTaskControllerConfig {
				viewElements = (PolyRulesTaskControllerViewElements) viewElements,
				taskConfig = CreateTaskConfig()
			});
		}

		protected override void StartController() {
			// This cast requires the stage info to implement IGamifiedTaskStageInfo. FinishTask
			// and the panel's quit confirmation are passed as the callbacks.
			GameSceneManager.BeginTask((IGamifiedTaskStageInfo) stageInfo, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
		}
		
		public override void AbortTask(Action finishCallback) {
			GameSceneManager.AbortTask(finishCallback);
		}
	}
}
