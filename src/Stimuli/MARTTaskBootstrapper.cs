/*
 * Launches the music attention response task. It reads the stage's settings, packs them with
 * logging data into a task config, hands that config to a newly configured controller, and starts
 * the task through the game scene manager. StartController reads the taskConfig field, which only
 * CreateTaskConfig sets, so it depends on CreateController having run first. The stage's track
 * bundle is released on both the finish path and the abort path.
 */
using UnityEngine;

using System;


using TaskPattern;
using BGC.Audio;


using SOM.MART;
using SOM.Core;
using SOM.Game;



using NewMuri.Core;
using BGC.Scripting;

using LightJson;
using BGC.Mono.Extensions;

namespace Stimuli
{
    public class MARTTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected MARTTaskStageInfo martStageInfo { get { return (this.dcf as MARTTaskStageInfo); } }

        protected MARTTaskConfig taskConfig;

        /// <summary>
        /// Builds the config and also keeps it in taskConfig, which is where StartController finds
        /// it.
        /// </summary>
        protected MARTTaskConfig CreateTaskConfig()
        {
            // The logging metadata captures the serialized stage and scripting context at this
            // moment. scriptContext must be a RuntimeContext, because the as-cast gives null for
            // any other type and Serialize then throws. Stage durations are doubles in seconds and
            // are narrowed to float, so the default feedback time of 1.0 becomes 1f.
            this.taskConfig = new MARTTaskConfig()
            {
                LoggingMeta = new PartLoggingMeta()
                {
                    serializedBatteryStageInfo = dcf.Serialize(),
                    serializedScriptingContext = (scriptContext as RuntimeContext).Serialize()
                },
                TracksAssetBundle = this.martStageInfo.TracksAssetBundle,
                TracksManifestJson = this.martStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = this.martStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = this.martStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig()
                {
                    firstITIDuration = (float)this.martStageInfo.FirstITIDuration,
                    itiDuration = (float)this.martStageInfo.ITIDuration,
                    feedbackDuration = (float)this.martStageInfo.FeedbackDuration,
                },
                Trials = this.martStageInfo.GetTrialsList(),
                EndTrialEarlyForSingleTap = this.martStageInfo.EndTrialEarlyForSingleTap,
                EndTrialEarlyFadeOutDuration = this.martStageInfo.EndTrialEarlyFadeOutDuration,   
            };
            return taskConfig;
        }

        /// <summary>
        /// dce must be a MARTTaskControllerViewElements; with any other type, the as-cast hands the
        /// controller null view elements.
        /// </summary>
        protected override ITaskController CreateController()
        {
            return new MARTTaskController().Configure(
                new MARTTaskControllerConfig()
                {
                    viewElements = dce as MARTTaskControllerViewElements,
                    taskConfig = this.CreateTaskConfig(),
                }
            );
        }

        /// <summary>
        /// FinishTask is the completion callback and the mode panel's quit confirmation is the quit
        /// callback. dcf is passed as IGamifiedTaskStageInfo.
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

            // Released after the base finish handling, so the bundle is still loaded while that
            // handling runs.
            martStageInfo.TracksAssetBundle.ReleaseBundle();
        }

        /// <param name="finishCallback"></param>
        public override void AbortTask(Action finishCallback)
        {
            // The bundle is released here too, before the scene manager is asked to abort and
            // invoke finishCallback.
            martStageInfo.TracksAssetBundle.ReleaseBundle();
            GameSceneManager.AbortTask(finishCallback);
        }
    }

}
