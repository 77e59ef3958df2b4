/*
 * Builds the remedial block exactly like practice, but with its own task type, the "remedial"
 * dataset and the "remedial" tutorial key; that dataset comes from the same fixed practice indices
 * as practice.
 */
namespace NewDmccStroop
{
    public class DmccStroopRemedialTaskBuilder : DmccStroopPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccStroopRemedialTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new NewMuri.MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[]{"remedial"};
            return config;
        }
    }
}
