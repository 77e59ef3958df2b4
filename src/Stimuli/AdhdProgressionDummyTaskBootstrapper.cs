/*
 * Creates the controller for the ADHD progression dummy task and keeps a freshly built task config
 * in a protected field that subclasses can reach.
 */
using ADHD.Progression.Dummy;
using BGC.Localization;
using BGC.Parameters;
using BGC.Parameters.View;
using TaskPattern;

namespace Stimuli
{
    public class AdhdProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected AdhdProgressionDummyTaskConfig taskConfig;

        /// <summary>
        /// This is a direct cast of dcf, so reading it throws InvalidCastException when dcf holds
        /// any other stage-info type.
        /// </summary>
        protected AdhdProgressionDummyTaskStageInfo dummyStageInfo => (AdhdProgressionDummyTaskStageInfo)dcf;
        
        protected override ITaskController CreateController()
        {
            // The field is replaced on every CreateController call, so it always holds the config
            // made for the most recent controller.
            taskConfig = new AdhdProgressionDummyTaskConfig();
            return new AdhdProgressionDummyTaskController();
        }
    }
}
