/*
 * Practice-derived builder for the first remedial round. It runs DmccCuedTaskSwitchingRemedialTask
 * on the "remedial" dataset, which is built from the same fixedPracticeTrials list as "practice",
 * and adds a tutorial Tros limited to the "remedial" key.
 */
namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingRemedialTaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccCuedTaskSwitchingRemedialTask();
        }
        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new NewMuri.MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }

    }
}
