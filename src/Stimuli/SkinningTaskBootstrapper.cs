/*
 * Builds and configures the skinning task controller from the stage info. When the task finishes,
 * the configured outputs are written into the scripting context.
 */
using BGC;
using BGC.Parameters;
using SkinningTask;
using NewMuri.Core;

namespace Stimuli
{
    /// <summary>
    /// Bootstrapper for the skinning task.
    /// </summary>
    public class SkinningTaskBootstrapper : GeneralTaskBootstrapper
    {

        /// <summary>
        /// The config is created fresh for each controller. The `as` cast yields null if Configure
        /// returns something other than a SkinningTaskController.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController() =>
            new SkinningTaskController().Configure(new SkinningTaskControllerConfig
            {
                viewElements = (SkinningTaskControllerViewElements)viewElements,
                taskConfig = CreateTaskConfig()
            }) as SkinningTaskController;

        private SkinningTaskConfig CreateTaskConfig()
        {
            SkinningTaskStageInfo info = (SkinningTaskStageInfo)stageInfo;

            PartLoggingMeta metaData = new PartLoggingMeta();
            metaData.serializedBatteryStageInfo = info.Serialize();
            metaData.serializedScriptingContext = scriptContext.Serialize();

            // The builder receives the stage info together with the assessment info and scripting
            // context.
            SkinningTaskBuilderConfig builderConfig = new SkinningTaskBuilderConfig(info, assessmentInfo, scriptContext);
            
            // Converts the feedback duration from double seconds to float. The feedback settings
            // are passed through unchanged.
            return new SkinningTaskConfig
            {
                BuilderConfig = builderConfig,
                FeedbackDuration = (float)info.FeedbackDuration,
                FeedbackSettings = info.FeedbackSettings
            };
        }

        /// <summary>
        /// On finish, this only saves the outputs.
        /// </summary>
        protected override void OnTaskFinished()
        {
            SaveOutputs();
        }
        
        /// <summary>
        /// Casts stageInfo to the skinning stage, so any other stage type throws here.
        /// </summary>
        private void SaveOutputs()
        {
            // register outputs (if configured)
            ((SkinningTaskStageInfo)stageInfo).PopulateScriptContextOutputs(scriptContext);
            
        }

    }


}
