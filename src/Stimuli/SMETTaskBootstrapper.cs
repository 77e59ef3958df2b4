/*
 * Launches the match-to-sample task. It copies the stage's timing, response, early-response and
 * button settings, together with logging data, into a task config. That config goes to a newly
 * configured controller, and the task is started through the game scene manager. CreateController
 * must run before StartController, because only CreateTaskConfig fills the taskConfig field that
 * StartController passes on. The stage's track bundle is released both when the task finishes and
 * when it is aborted.
 */
using UnityEngine;

using System;


using TaskPattern;
using BGC.Audio;


using SOM.SMET;
using SOM.Core;
using SOM.Game;

using NewMuri.Core;
using BGC.Scripting;

using LightJson;
using BGC.Mono.Extensions;

namespace Stimuli
{
    public class SMETTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected SMETTaskStageInfo smetStageInfo { get { return (this.dcf as SMETTaskStageInfo); } }

        protected SMETTaskConfig taskConfig;

        /// <summary>
        /// Stores the config in taskConfig as well as returning it. The logging metadata snapshots
        /// the serialized stage and scripting context now, and scriptContext must be a
        /// RuntimeContext or the as-cast yields null and Serialize throws.
        /// </summary>
        protected SMETTaskConfig CreateTaskConfig()
        {
            // Durations are narrowed from double seconds to float. The stage's response timeout
            // feeds trialTimeoutTime, so its default of 15.0 becomes 15f. The button labels and
            // the swap flag pass through unchanged.
            this.taskConfig = new SMETTaskConfig()
            {
                LoggingMeta = new PartLoggingMeta()
                {
                    serializedBatteryStageInfo = dcf.Serialize(),
                    serializedScriptingContext = (scriptContext as RuntimeContext).Serialize()
                },
                TracksAssetBundle = this.smetStageInfo.TracksAssetBundle,
                TracksManifestJson = this.smetStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = this.smetStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = this.smetStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig()
                {
                    firstITIDuration = (float)this.smetStageInfo.FirstITIDuration,
                    itiDuration = (float)this.smetStageInfo.ITIDuration,
                    feedbackDuration = (float)this.smetStageInfo.FeedbackDuration,
                    trialTimeoutTime = (float)this.smetStageInfo.ResponseTimeoutDuration,
                },
                Trials = this.smetStageInfo.GetTrialsList(),
                AllowEarlyResponses = this.smetStageInfo.AllowEarlyResponses,
                EarlyResponsesFadeOutDuration = this.smetStageInfo.EarlyResponsesFadeOutDuration,
                SameButtonLabel = this.smetStageInfo.SameButtonLabel,
                DifferentButtonLabel = this.smetStageInfo.DifferentButtonLabel,
                SwapButtons = this.smetStageInfo.SwapButtons,
            };
            return taskConfig;
        }

        /// <summary>
        /// dce must be a SMETTaskControllerViewElements, or the controller receives null view
        /// elements.
        /// </summary>
        protected override ITaskController CreateController()
        {
            return new SMETTaskController().Configure(
                new SMETTaskControllerConfig()
                {
                    viewElements = dce as SMETTaskControllerViewElements,
                    taskConfig = this.CreateTaskConfig(),
                }
            );
        }

        /// <summary>
        /// Completion is reported through FinishTask and a confirmed quit through the mode panel.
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

        protected override void OnTaskFinished()
        {
            base.OnTaskFinished();
            // The release follows the base finish handling, so the bundle stays loaded during it.
            smetStageInfo.TracksAssetBundle.ReleaseBundle();
        }

        /// <param name="finishCallback"></param>
        public override void AbortTask(Action finishCallback)
        {
            // Released before the abort request, so this path frees the bundle too.
            smetStageInfo.TracksAssetBundle.ReleaseBundle();
            GameSceneManager.AbortTask(finishCallback);
        }
    }

}
