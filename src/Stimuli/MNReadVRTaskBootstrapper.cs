/*
 * Sets up the VR variant of the reading task. It reuses the base bootstrapper's lifecycle but
 * builds its task config from the XR stage info, passing the stage's chosen scotoma properties and
 * a VR flag. It sets no button layout, physical screen size, viewing distance, size value source
 * or difficulty algorithm, so those config fields keep their default values.
 */
using AVfH.AVStims.ModeLayout;
using AVfH.AVStims.StimulusDisplayer.VRLegacy;
using BGC.Scripting;
using NewMNRead;
using NewMuri.Core;
using NewMuri.VR;
using Stimuli;
using TaskCore;
using TaskPattern;
using UnityEngine;

namespace Stimuli
{
    public class MNReadVRTaskBootstrapper : NewMNReadTaskBootstrapper
    {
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
            // The cast throws InvalidCastException unless the stage is an
            // XRPsysMNReadTaskStageInfo, so this bootstrapper only works with that stage type.
            XRPsysMNReadTaskStageInfo newMNStageInfo = (XRPsysMNReadTaskStageInfo)stageInfo;
            PartLoggingMeta loggingMeta = new PartLoggingMeta
            {
                serializedBatteryStageInfo = newMNStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };

            return new NewMNReadTaskConfig()
            {
                BuilderConfig = new NewMNReadTaskBuilderConfig(newMNStageInfo, assessmentInfo, scriptContext),
                LoggingMeta = loggingMeta,
                UseTutorial = newMNStageInfo.UseTutorial,
                RawDownloadedTaskData = newMNStageInfo.TaskData,
                StimulusDisplayOptions = newMNStageInfo.StimulusDisplayOptions,
                ItemSelector = newMNStageInfo.ItemSelector,
                VREnabled = newMNStageInfo != null,
                ScotomaProperties = newMNStageInfo.ScotomaProperties,
                TimingConfig = new TaskPattern.GeneralTaskTimingConfig()
                {
                    trialTimeoutTime = (float)newMNStageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
