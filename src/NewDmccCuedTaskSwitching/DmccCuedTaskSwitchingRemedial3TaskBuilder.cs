namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// Practice-style builder that runs the Remedial2 task on the "remedial3" dataset, with the
    /// tutorial Tros limited to the "remedial" tutorial key.
    /// </summary>
    public class DmccCuedTaskSwitchingRemedial3TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccCuedTaskSwitchingRemedial2Task();
        }
        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial3");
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
