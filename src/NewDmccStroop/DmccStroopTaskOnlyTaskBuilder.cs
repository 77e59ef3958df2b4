/*
 * Builds the single block used when taskOnly is set: the assessment sequence over the "default"
 * dataset with its own task type.
 */
namespace NewDmccStroop
{
    public class DmccStroopTaskOnlyTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccStroopTaskOnlyTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        /// <summary>
        /// Both tutorial hooks return null, unlike every other builder, each of which supplies
        /// tutorial keys.
        /// </summary>
        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
