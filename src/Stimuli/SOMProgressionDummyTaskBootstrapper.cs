/*
 * Launches the SOM progression placeholder task, which takes no settings. It creates an empty task
 * config and an unconfigured controller, then starts them through the game scene manager in the
 * same way as the other SOM tasks. Abort goes straight to the scene manager because this stage
 * loads no track bundle.
 */
using System;
using UnityEngine;
using BGC.Parameters;
using BGC.Audio;

using SOM.Progression.Dummy;
using SOM.Game;
using TaskPattern;

using BGC.Mono.Extensions;

namespace Stimuli
{

    public class SOMProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected SOMProgressionDummyTaskStageInfo dummyStageInfo { get { return (this.dcf as SOMProgressionDummyTaskStageInfo); } }

        protected SOMProgressionDummyTaskConfig taskConfig;

        /// <summary>
        /// Creates the task config and the controller
        /// </summary>
        protected override ITaskController CreateController()
        {
            // The config is kept in the field so that StartController can pass it on;
            // StartController relies on this having run first.
            taskConfig = new SOMProgressionDummyTaskConfig();
            return new SOMProgressionDummyTaskController();
        }

        /// <summary>
        /// Start the controller
        /// </summary>
        protected override void StartController()
        {
            GameSceneManager.BeginTask(
                dcf as IGamifiedTaskStageInfo,
                this.taskConfig,
                controller,
                FinishTask,
                modePanel.OnConfirmedQuit
            );
        }

        /// <summary>
        /// Aborts the task
        /// </summary>
        public override void AbortTask(Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
