/*
 * Task-only stage: the assessment setup with the default dataset, the DmccAxCptTaskOnlyTask type,
 * and no Tros or Tros config.
 */
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptTaskOnlyTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccAxCptTaskOnlyTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }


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
