/*
 * Runs the GoNoGo task in gamified form: CreateController configures a gamified controller with
 * the view elements and a task config, and StartController gives the stage info, config,
 * controller, finish callback and quit callback to GameSceneManager, which also handles aborts.
 */
using GoNoGo;
using GoNoGoGamified;
using MotionForceTask;
using TaskPattern;
using TextileTask;
using View;

namespace Stimuli
{
    public class GoNoGoGamifiedBootstrapper : GoNoGoTaskBootstrapper
    {
        protected override ITaskController CreateController()
        {
            return new GoNoGoGamifiedTaskController()
                .Configure(new GoNoGoTaskControllerConfig()
                {
                    viewElements = this.viewElements,
                    taskConfig = CreateTaskConfig()
                });
        }
        
        protected override void StartController()
        {
            // The cast throws InvalidCastException unless the stage info implements
            // IGamifiedTaskStageInfo.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)this.stageInfo, this.taskConfig, this.controller, FinishTask, this.modePanel.OnConfirmedQuit);
        }

        public override void AbortTask(System.Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
