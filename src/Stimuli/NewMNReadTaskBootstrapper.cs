/*
 * Sets up the reading task. Before the controller exists, it registers the stage's task id as a
 * context resource and tells the mode panel whether quitting is allowed. It then builds the
 * controller from a task config assembled from the stage info, and when the task finishes it
 * writes the stage's outputs into the script context. The difficulty algorithm is initialized and
 * linked to the value sources before the config is built, because the config hands that same
 * instance to the task.
 */
using AVfH.AVStims.ModeLayout;
using AVfH.AVStims.StimulusDisplayer.VRLegacy;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using NewMNRead;
using NewMNRead.TaskElements;
using NewMuri.Core;
using Stimuli;
using TaskCore;
using TaskCore.Tasks;
using TaskPattern;
using UnityEngine;

namespace Stimuli
{
    public class NewMNReadTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override void BeforeCreateController()
        {
            ApplySkin();
            // The task id is stored under the "taskId" key in the context that belongs to the
            // NewMNReadTaskStageInfo type, not under a per-instance context.
            SetContextResources(stageInfo as NewMNReadTaskStageInfo);
            (modePanel as NewMNReadTaskModePanel).SetAllowQuit(((NewMNReadTaskStageInfo)stageInfo).AllowQuitButton);
        }

        protected override ITaskController CreateController()
        {
            return new NewMNReadTaskController().Configure(new NewMNReadTaskControllerConfig()
            {
                viewElements = (NewMNReadTaskControllerViewElements)viewElements,
                taskConfig = CreateTaskConfig()
            }) as NewMNReadTaskController;
        }

        protected NewMNReadTaskConfig CreateTaskConfig()
        {
            NewMNReadTaskStageInfo info = (NewMNReadTaskStageInfo)stageInfo;
            var difficultyAlgorithm = info.Algorithm;
            // Initialize runs before InitializeValueSources, so the value sources are linked to an
            // algorithm that is already initialized. The same instance is passed as
            // DifficultyAlgorithm below.
            difficultyAlgorithm.Initialize();
            info.InitializeValueSources(difficultyAlgorithm);

            // Snapshots the stage settings and the script context as they are serialized at this
            // moment, before the task runs.
            PartLoggingMeta loggingMeta = new PartLoggingMeta
            {
                serializedBatteryStageInfo = info.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            // The doubles are narrowed to float with no unit conversion: width and height stay in
            // inches and viewing distance stays in centimetres, as the editor fields declare. This
            // path always uses the no-scotoma properties.
            return new NewMNReadTaskConfig()
            {
                BuilderConfig = new NewMNReadTaskBuilderConfig(info, assessmentInfo, scriptContext),
                LoggingMeta = loggingMeta,
                UseTutorial = info.UseTutorial,
                ButtonLayout = info.TaskButtonLayout,
                RawDownloadedTaskData = info.TaskData,
                StimulusDisplayOptions = info.StimulusDisplayOptions,
                ItemSelector = info.ItemSelector,
                PhysicalWidth = (float)info.DeviceWidth,
                PhysicalHeight = (float)info.DeviceHeight,
                ViewingDistance = (float)info.ViewingDistance,
                ScotomaProperties = new XRPsysNoScotomaProperties(),
                SizeValueSource = info.SizeValueSource,
                DifficultyAlgorithm = info.Algorithm,
                TimingConfig = new TaskPattern.GeneralTaskTimingConfig()
                {
                    trialTimeoutTime = (float)info.ResponseTimeoutTime
                }
            };
        }

        /// <summary>
        /// Outputs are written at task completion by calling SaveOutputs.
        /// </summary>
        protected override void OnTaskFinished()
        {
            SaveOutputs();
        }

        protected void SaveOutputs()
        {
            var info = (NewMNReadTaskStageInfo)stageInfo;
            info.PopulateScriptContextOutputs(scriptContext);
        }

        private void ApplySkin()
        {
        }

        protected void SetContextResources(NewMNReadTaskStageInfo stageInfo)
        {
            GlobalServiceProvider.AddResourceToContext(GlobalServiceProvider.GetContextId<NewMNReadTaskStageInfo>(), "taskId", stageInfo.TaskId);
        }
    }
}
