/*
 * Starts a listening task for a stage. CreateController builds the controller and, through
 * CreateTaskConfig, fills the taskConfig field from the stage's settings. StartController then
 * passes that stored config, the controller and the finish and quit callbacks to
 * GameSceneManager.BeginTask. Because StartController reads the field instead of building a new
 * config, CreateController must run first. When the task finishes or is aborted, the tracks asset
 * bundle is released.
 */
using System;
using BGC;
using SOM;
using SOM.Listening;
using SOM.Core;
using NewMuri.Core;
using TaskPattern;

namespace Stimuli
{
    /// <summary>
    /// Generic SoM task bootstrapper. Assumes the task is started after a modePanel has been configured.
    /// </summary>
    public class SOMListeningTaskBootstrapper : GeneralTaskBootstrapper
    {

        /// <summary>
        /// Set only by CreateTaskConfig. StartController reads it afterwards.
        /// </summary>
        protected SOMListeningTaskConfig taskConfig;

        /// <summary>
        /// Casts the base stage info on each access, so the stage must be a
        /// SOMListeningTaskStageInfo or this throws.
        /// </summary>
        protected SOMListeningTaskStageInfo listeningStageInfo =>
            (SOMListeningTaskStageInfo)stageInfo;

        /// <summary>
        /// Copies the serialized stage and scripting context into the logging meta. It loads the
        /// tracks and trial JSON, with defaults when none is set, and converts the two ITI
        /// durations from double seconds to float.
        /// </summary>
        protected SOMListeningTaskConfig CreateTaskConfig()
        {
            taskConfig = new SOMListeningTaskConfig
            {
                LoggingMeta = new PartLoggingMeta()
                {
                    serializedBatteryStageInfo = stageInfo.Serialize(),
                    serializedScriptingContext = scriptContext.Serialize()
                },
                TracksAssetBundle = listeningStageInfo.TracksAssetBundle,
                TracksManifestJson = listeningStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = listeningStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = listeningStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig()
                {
                    firstITIDuration = (float)listeningStageInfo.FirstITIDuration,
                    itiDuration = (float)listeningStageInfo.ITIDuration
                },
                ContinueButtonLabel = listeningStageInfo.ContinueButtonLabel,
                Trials = listeningStageInfo.GetTrialsList()
            };
            return taskConfig;
        }

        /// <summary>
        /// Configures the controller with the cast view elements and a fresh task config, which
        /// also becomes the stored taskConfig.
        /// </summary>
        protected override ITaskController CreateController()
        {
            return new SOMListeningTaskController()
                .Configure(new SOMListeningTaskControllerConfig()
                {
                    viewElements = (SOMListeningTaskControllerViewElements)viewElements,
                    taskConfig = CreateTaskConfig()
                })
            ;
        }

        /// <summary>
        /// The stage info is cast to IGamifiedTaskStageInfo, and modePanel's quit handler is passed
        /// as the quit callback.
        /// </summary>
        protected override void StartController()
        {
            GameSceneManager.BeginTask(
                (IGamifiedTaskStageInfo)stageInfo,
                taskConfig,
                controller,
                this.FinishTask,
                this.modePanel.OnConfirmedQuit);
        }

        protected override void OnTaskFinished()
        {
            // The base finish handling runs first, and the bundle is released after it.
            base.OnTaskFinished();
            listeningStageInfo.TracksAssetBundle.ReleaseBundle();
        }

        /// <summary>
        /// Releases the bundle before asking GameSceneManager to abort, passing on the caller's
        /// callback.
        /// </summary>
        public override void AbortTask(Action finishCallback)
        {
            listeningStageInfo.TracksAssetBundle.ReleaseBundle();
            GameSceneManager.AbortTask(finishCallback);
        }

    }
}
